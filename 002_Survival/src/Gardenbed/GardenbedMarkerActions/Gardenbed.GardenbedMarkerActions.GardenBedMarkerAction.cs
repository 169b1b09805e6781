using System.Collections.Generic;
using Survival.Interfaces;
using Survival.Signals;
using Things.Enums;
using UnityEngine;

namespace Gardenbed.GardenbedMarkerActions
{
	public class GardenBedMarkerAction
	{
		public void Action(GameObject go)
		{
		}

		private void Act(GameObject go, ThingUse thingUse)
		{
		}

		private void ActNow(IActivityWithCheckItem activityWithCheck)
		{
		}

		private IActivityWithCheckItem GetActivity(ThingUse thingUse)
		{
			return null;
		}

		/// <summary>
		/// Readonly fixes only the reference; the list contents can still change.
		/// </summary>
		private readonly List<IActivity> _activities;

		private readonly AutoMove _autoMove;
	}
}
