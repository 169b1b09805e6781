using Containers.Controllers;
using Containers.Models;
using Other;
using Statistics.Signals;
using Survival.Signals;
using Things.Models;
using UnityEngine;

namespace Survival.Controllers;

public class Consumator
{
	private readonly AudioPlayer _audioPlayer;

	private readonly StackContainer _container;

	private readonly Survival.Signals.Consume _consume;

	private readonly StatisticsInc _statisticsInc;

	/// <summary>
	/// Returns true only when item.OnConsume is null.
	/// </summary>
	public bool Consumable(Item item)
	{
		return item.OnConsume == null;
	}

	private bool Apply(Item item)
	{
		return false;
	}
}
