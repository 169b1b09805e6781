/*
 * Runs a fishing HUD panel that turns a fishing session on and off and, when a session ends with a
 * catch, pays the minigame reward, stores the fish in the fishing inventory and records reward
 * uids in the player's quest info. Act is the single toggle: it flips the session flag, updates
 * the view and starts or stops the activity. OnFishing ends a running session through Act after
 * crediting the catch. Attach re-arms a flag so the view's TodayRewards are added once per attach,
 * and Unlisten stops any running session.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Interfaces;
using Save.Models;
using Survival.Activities;
using Survival.Controllers;
using Survival.Scales;
using UnityEngine;
using Zenject;

namespace Survival.Windows.Panels
{
	public class HudFishingBobber : IHud, IPanel
	{
		private readonly UIFishingBobber _view;

		private readonly Fishing _fishing;

		/// <summary>
		/// True while a session runs; only Act flips it, so OnFishing and Unlisten rely on it to
		/// know whether a toggle will stop fishing.
		/// </summary>
		private bool _isFishing;

		/// <summary>
		/// Set on each Attach and cleared after TodayRewards are added, so those rewards reach the
		/// inventory once per attach.
		/// </summary>
		private bool _firstFishing;

		private PlayerJson _playerJson;

		public Action<bool> OnClickAction = a => { };

		public Action<bool> OnCatchAction = a => { };

		public string Uid
		{
			get
			{
				return " hud_fishing";
			}
		}

		public void Attach(Transform parent)
		{
			this._view.transform.SetParent(parent, false);
			this._view.gameObject.name = this.Uid;
			this._view.gameObject.SetActive(true);
			this._firstFishing = true;
		}

		public void Detach()
		{
			this._view.transform.SetParent(null, false);
			this._view.gameObject.hideFlags = HideFlags.HideInHierarchy;
			this._view.gameObject.SetActive(false);
		}

		public void Listen()
		{

		}

		private void OnSwimming(bool isSwim)
		{
			if ( isSwim )
			{
				this.Deactivate();
			}
		}

		/// <summary>
		/// Stops fishing and hides the view without touching _isFishing, so the flag can still read
		/// true afterwards.
		/// </summary>
		public void Deactivate()
		{
			this._fishing.FastStop();
			this._view.HideLeger();
			this._view.FishingEnd();
			this._view.Deactivate();
		}

		/// <summary>
		/// Ignored unless a session runs; on success it ends with Act, which flips _isFishing to
		/// false and stops the activity.
		/// </summary>
		public void OnFishing()
		{
			if (this._isFishing)
			{
				this._playerJson.Salary.Salary(Survival.Data.Coins.Minigame);
				string rewardFish = this._fishing.GetRewardFish();
				// Slot 0 holds the last caught fish; a different, non-empty value there clears
				// slots 0 and 1 first. Example: slot 0 "a", catch "b" gives both slots emptied,
				// then slot 0 "b".
				if ((rewardFish != this._playerJson.QuestInfo.FishRewards[0]) && (this._playerJson.QuestInfo.FishRewards[0] != string.Empty))
				{
					this._playerJson.QuestInfo.FishRewards[0] = string.Empty;
					this._playerJson.QuestInfo.FishRewards[1] = string.Empty;
				}
					
				this._playerJson.FishingInventory.AddItemWithId(1, rewardFish, 1);
				this._playerJson.QuestInfo.FishRewards[0] = rewardFish;

				// Slot 0 is taken by the catch, so other today rewards fill slots from 1. Example:
				// catch "b", TodayRewards {a:2, b:1}: both go to the inventory, only "a" is
				// written, to slot 1.
				int fromDb = 1;
				
				if ( this._view.TodayRewards.Count > 0 && this._firstFishing )
				{
					foreach(KeyValuePair<string, int> item in this._view.TodayRewards)
					{
						this._playerJson.FishingInventory.AddItemWithId(1, item.Key, item.Value);
						if(rewardFish != item.Key)
						{
							this._playerJson.QuestInfo.FishRewards[fromDb] = item.Key;
							fromDb++;
						}
					}
					this._firstFishing = false;
				}

				this.Act();
			}
		}

		public void Act()
		{
			this._isFishing = !this._isFishing;
			this._view.SetState(this._isFishing);
			this._fishing.Activity(this.OnCatchAction, this._isFishing);
		}

		private void OnClick( bool result )
		{
			
		}

		private void OnCatch( bool cond )
		{
			
		}

		/// <summary>
		/// Leaving the panel mid-session toggles it off through Act so the activity is stopped.
		/// </summary>
		public void Unlisten()
		{
			
			if (this._isFishing)
			{
				this.Act();
			}
		}
	}
}
