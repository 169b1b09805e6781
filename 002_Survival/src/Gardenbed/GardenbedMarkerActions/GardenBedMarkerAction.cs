using System.Collections.Generic;
using Survival.Interfaces;
using Survival.Signals;
using Things.Enums;
using UnityEngine;

namespace Gardenbed.GardenbedMarkerActions
{
	public class GardenBedMarkerAction
	{
		/// <summary>
		/// The player tapped the marker of a bed object: the first of its tools that an activity
		/// works with is used on it.
		/// </summary>
		public void Action(GameObject go)
		{
			var res = go.GetComponent<Survival.Islands.ResOnIsland.ResComponentMarker>();
			if (res == null || res.Tools == null)
				return;
			foreach (var tool in res.Tools)
			{
				if (System.Enum.TryParse<ThingUse>(tool, out var thingUse) && GetActivity(thingUse) != null)
				{
					Act(go, thingUse);
					return;
				}
			}
		}

		/// <summary>
		/// The player walks up to the object, then its activity acts.
		/// </summary>
		private void Act(GameObject go, ThingUse thingUse)
		{
			_autoMove.Fire();
			ActNow(GetActivity(thingUse));
		}

		/// <summary>
		/// Acts only while the player holds the item the activity needs.
		/// </summary>
		private void ActNow(IActivityWithCheckItem activityWithCheck)
		{
			if (activityWithCheck.CheckItem())
				((IActivity)activityWithCheck).Act();
		}

		private IActivityWithCheckItem GetActivity(ThingUse thingUse)
		{
			foreach (var activity in _activities)
			{
				if (activity is IActivityWithCheckItem withCheck && withCheck.ItemForPick == thingUse)
					return withCheck;
			}
			return null;
		}

		/// <summary>
		/// Readonly fixes only the reference; the list contents can still change.
		/// </summary>
		private readonly List<IActivity> _activities;

		private readonly AutoMove _autoMove;

		private Transform _transform;

		/// <summary>
		/// The scene object of the garden beds' markers; the beds made from a location stand beside it.
		/// </summary>
		public Transform transform => _transform != null ? _transform : _transform = new GameObject(nameof(GardenBedMarkerAction)).transform;
	}
}
