using System;
using DefaultNamespace;
using DropContainers.Resource;
using Containers.Controllers;
using Containers.Models;
using Things.Enums;
using Survival.Islands.Data;
using UnityEngine;

namespace Survival.Activities
{
	/// <summary>
	/// Fishing is held and dispatched like any other Weapon, so it plugs into the same equip and
	/// act flow as the bow and rifle.
	/// </summary>
	public class Fishing : Weapon
	{
		public override ThingUse Type{ get { return default(ThingUse); } }
		/// <summary>
		/// None is the default state, so a freshly created Fishing starts out idle.
		/// </summary>
		enum State
		{
			None,
			Action,
			Collide
		}

		State _state;

		readonly Drawers.FishingDrawer _fishing;
		readonly Drawers.ArmsDrawer _arms;
		readonly Windows.Panels.HudFishingBobber _bobber;
		readonly Signals.AddItemGroup _addItem;
		readonly DropContainers.Resource.DropContainersData _dropContainersData;
		readonly DefaultNamespace.AlertsShow _alertsShow;
		readonly StackContainer _belt;
		readonly Statistics.Signals.StatisticsInc _statisticsInc;

		float timer;
		bool _isSwim;
		bool _defence;
		bool _isPlayerOnIsland;

		public override void Disable() {}

		/// <summary>
		/// The cell is optional and defaults to null, so callers may act without a target cell.
		/// </summary>
		public override void Act(Cell cell = null) {}

		void Press() {}

		void Catch(bool cond) {}

		void Take(bool result) {}

		void OnCollide() {}

		void OnMiss() {}

		void SuccessFishing() {}

		bool IsWeapon() { return default(bool); }

		void OnPlayerOnIsland(bool state, Index arg2) {}

		void OnDefence(bool attacked) {}
	}
}
