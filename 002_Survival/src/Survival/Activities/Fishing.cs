using System;
using DefaultNamespace;
using DropContainers.Resource;
using Containers.Controllers;
using Containers.Models;
using Things.Enums;
using Survival.Islands.Data;
using Things.Models;
using UnityEngine;

namespace Survival.Activities
{
	/// <summary>
	/// Fishing is held and dispatched like any other Weapon, so it plugs into the same equip and
	/// act flow as the bow and rifle.
	/// </summary>
	public class Fishing : Weapon
	{
		public override ThingUse Type{ get { return ThingUse.FishingRod; } }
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

		/// <summary>
		/// The fish the last catch gave.
		/// </summary>
		string _rewardFish;
		Action<bool> _onCatch;

		public const string FISHING = "fishing";

		public override void Disable() => FastStop();

		/// <summary>
		/// With a rod in hand (the cell acted on, or the one selected on the belt), out of the water and
		/// off an island, a press casts the line or, once cast, takes what bit.
		/// </summary>
		public override void Act(Cell cell = null) {
			if (cell?.Thing?.Use != ThingUse.FishingRod && !IsWeapon() || _isSwim || _defence)
				return;

			if (_isPlayerOnIsland) {
				_alertsShow.ShowMessage("fishing_not_here", Color.white);
				return;
			}

			Press();
		}

		/// <summary>
		/// The minigame's session on or off; it hears each catch.
		/// </summary>
		public void Activity(Action<bool> onCatch, bool isFishing) {
			_onCatch = onCatch;
			if (isFishing)
				Act();
			else
				FastStop();
		}

		/// <summary>
		/// Fishing stops at once: the line is taken in and nothing is caught.
		/// </summary>
		public void FastStop() {
			_fishing.Disable();
			_arms.Deactivate();
			_state = State.None;
		}

		public string GetRewardFish() => _rewardFish;

		void Press() {
			switch (_state) {
				case State.None:
					_state = State.Action;
					timer = Time.time;
					_fishing.Listen(OnCollide, OnMiss);
					_fishing.Drop();
					break;
				case State.Action:
					Take(false);
					break;
				case State.Collide:
					Take(true);
					break;
			}
		}

		/// <summary>
		/// A bite on the line, or the fish gone.
		/// </summary>
		void Catch(bool cond) {
			if (_state != State.None)
				_state = cond ? State.Collide : State.Action;
		}

		void Take(bool result) {
			if (result)
				SuccessFishing();
			else
				OnMiss();
		}

		void OnCollide() => Catch(true);

		void OnMiss() {
			FastStop();
			_onCatch?.Invoke(false);
		}

		/// <summary>
		/// The fish of the fishing drop goes to the player.
		/// </summary>
		void SuccessFishing() {
			var prize = _dropContainersData.GetRandomPrizeFromContainer(FISHING);
			FastStop();
			if (prize == null)
				return;

			_rewardFish = prize.Item;
			_addItem.Dispatch(new Controllers.ItemsForAdd { Items = { ThingsFactory.CreateItem(prize.Item) }, Quantity = { prize.Quantity } });
			_statisticsInc.Invoke(FISHING);
			_onCatch?.Invoke(true);
		}

		/// <summary>
		/// A fishing rod is selected on the belt.
		/// </summary>
		bool IsWeapon() { return _belt.Get(out _)?.Use == ThingUse.FishingRod; }

		void OnPlayerOnIsland(bool state, Index arg2) { _isPlayerOnIsland = state; }

		void OnDefence(bool attacked) {
			_defence = attacked;
			if (attacked)
				FastStop();
		}
	}
}
