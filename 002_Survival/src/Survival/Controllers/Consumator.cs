using Containers.Controllers;
using Containers.Models;
using Other;
using Statistics.Signals;
using Survival.Models;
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

	private readonly PlayerStatus _status;

	/// <summary>
	/// Returns true only when item.OnConsume is null.
	/// </summary>
	public bool Consumable(Item item)
	{
		return item.OnConsume == null;
	}

	/// <summary>
	/// Eats the first item the food container holds.
	/// </summary>
	public void Use()
	{
		var item = _container.Head();
		if (item != null)
			Apply(item);
	}

	/// <summary>
	/// Eats the food the cell holds (a cell with no food eats nothing).
	/// </summary>
	public void Use(Cell cell)
	{
		if (cell?.Thing != null)
			Apply(cell.Thing);
	}

	/// <summary>
	/// One of the item is taken from the container; its health and thirst go to the player's
	/// status (up to each maximum) and the consume is told (PlayerStatusManager raises its hunger).
	/// </summary>
	private bool Apply(Item item)
	{
		if (item.OnConsume == null || !_container.Remove(item.Uid))
			return false;

		Raise(_status.Health, item.OnConsume.Health);
		Raise(_status.Thirst, item.OnConsume.Thirst);
		_audioPlayer?.Play("Consume");
		_consume.Invoke(item);
		_statisticsInc.Invoke("Consume");
		return true;
	}

	private static void Raise(Survival.Scales.Interfaces.IStatus status, int value) =>
		status.SetValue(Mathf.Clamp(status.Value + value, 0, status.Maximum));

	public Cell[] ForEatCells => _container.Cells;
}
