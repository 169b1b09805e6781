/*
 * Watches the player's hp, water and food statuses every step and drives the thirst/hunger and hp
 * alert screens. Initialize subscribes to pause, level unload and consume signals and builds the
 * tracked entries from two configured message lists. Step skips checks while paused or during an
 * activity, and otherwise either checks every entry and queues alerts in the game screen, or just
 * refreshes the alert views while swimming or off-screen. On resume from pause at most one alert
 * is opened, chosen from the stored flags, and _isShow is shared scratch state overwritten by most
 * checks.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Signals;
using DefaultNamespace;
using LoadLevelManager.Signals;
using Observer;
using Observer.Interfaces;
using Save;
using Spreadsheets.Stepables;
using Survival.Controllers;
using Survival.Models;
using Survival.Scales;
using Survival.Scales.Interfaces;
using Survival.Signals;
using Things.Models;
using UI;
using Zenject;

namespace Survival.Windows.Panels
{
	public class LowStatusManager : IStepable, IInitializable
	{
		private readonly LowStatusManager.Transitions _transitions;

		private readonly PlayerStatus _statusPlayer;

		private readonly EventParams _eventParams;

		private readonly AlertsShow _alertsShow;

		private readonly Consume _onConsume;

		private readonly ObserverManager _observerManager;

		private readonly UnloadLevel _unloadLevel;

		private readonly Pause _pause;

		/// <summary>
		/// Copied into the player status each step unless an activity is in use, which forces it
		/// false.
		/// </summary>
		private bool _isSwim;

		/// <summary>
		/// Holds the result of the latest check; most methods overwrite it, so it reflects only the
		/// last evaluation.
		/// </summary>
		private bool _isShow;

		/// <summary>
		/// Once set, OnPause opens no further alert.
		/// </summary>
		private bool _isPause;

		/// <summary>
		/// One entry per hp, water or food message, TimeAlert entries first, then Type entries.
		/// </summary>
		private LowStatusManager.Param[] _params;

		private readonly IObserverLite<bool> _isUseActivity;

		private readonly ScreenStateChange _screenState;

		/// <summary>
		/// A single flag shared by all statuses: one alert uid is queued, then none until a check
		/// comes back not low.
		/// </summary>
		private bool _isAlreadyOpenAlert;

		public bool IsPaused
		{
			get
			{
				return this._pause.Cond;
			}
		}

		public void Step()
		{
			if (this.IsPaused)
			{
				this._isShow = false;
			}
			else
			{
				if (this._isUseActivity.Value)
				{
					this._statusPlayer.IsSwiming = false;
					this._isShow = false;
				}
				else
				{
					this._statusPlayer.IsSwiming = this._isSwim;
					if (!this._isSwim && this._screenState.Value == ScreenState.Game)
					{
						// Two passes: the first evaluates every status, the second re-evaluates
						// and queues alerts.
						foreach (LowStatusManager.Param param in this._params)
						{
							this.CheckStatus(this._statusPlayer[param.EventParam.Status]);
						}
						foreach (LowStatusManager.Param param in this._params)
						{
							this.CheckStatusForEvents(this._statusPlayer[param.EventParam.Status]);
						}
					}
					else
					{
						foreach (LowStatusManager.Param param in this._params)
						{
							this.CheckStatusFor0(this._statusPlayer[param.EventParam.Status]);
						}
						this._isShow = false;
					}
				}
			}
		}

		/// <summary>
		/// CheckParamsWithSet returns whether any entry's IsHappen is set, whatever name is passed,
		/// so every entry receives the same value: if any was set, all become true.
		/// </summary>
		private void SetPauseScreen()
		{
			for (int i = 0; i < this._params.Length; i++)
			{
				this._params[i].IsHappen = this.CheckParamsWithSet(this._transitions.ThristHungerAlert.GetNm(i));
			}
			this._isShow = false;
		}

		/// <summary>
		/// On pause only the flags are refreshed. On resume during an activity only the hp alert
		/// may open; otherwise thirst/hunger indices 0 then 1 are tried, and since both checks
		/// return the same value, index 0 opens whenever any entry has happened. Only when neither
		/// opens is the hp alert tried.
		/// </summary>
		private void OnPause(bool cond)
		{
			if ( cond )
			{
				this.SetPauseScreen();
				return;
			}
			this._isShow = false;
			if ( this._isUseActivity.Value )
			{
				if ( !this._isPause && this._transitions.HpAlertManager.Show( this._statusPlayer.Health ) )
				{
					this._isPause = true;
					this._transitions.HpAlertManager.Open();
				}

				return;
			}

			for ( int i = 0; i < 2; i++ )
			{
				bool strc = this.CheckParamsWithSet( this._transitions.ThristHungerAlert.GetNm( i ) );
				if ( !this._isPause && strc )
				{
					this._isPause = true;
					this._transitions.ThristHungerAlert.OpenByIndex( i );
					return;
				}
			}

			if ( !this._isPause && this._transitions.HpAlertManager.Show( this._statusPlayer.Health ) )
			{
				this._isPause = true;
				this._transitions.HpAlertManager.Open();
			}
		}

		private void OnUnloadLevel()
		{
			for (int i = 0; i < this._params.Length; i++)
			{
				this._params[i].IsHappen = false;
			}
		}

		/// <summary>
		/// For each time-alert and type message whose status the consumed item raises (value above
		/// 0), the matching entry is re-checked against the current status. This relies on IndexOf
		/// returning the entry's position in _params.
		/// </summary>
		private void CheckStatusOnConsume(Item item)
		{
			var forTimeAlert = this._eventParams.ForTimeAlert;
			foreach (EventParams.EventMessageParam eventMessageParam in forTimeAlert.Params)
			{
				if (item.OnConsume[eventMessageParam.Status] > 0f)
				{
					int index = this._eventParams.IndexOf(eventMessageParam.MessageKey);
					this._params[index].IsHappen = this.CheckStatus(this._statusPlayer[eventMessageParam.Status]);
				}
			}
			var forType = this._eventParams.ForType;
			foreach (EventParams.EventMessageParam eventMessageParam in forType.Params)
			{
				if (item.OnConsume[eventMessageParam.Status] > 0f)
				{
					int index = this._eventParams.IndexOf(eventMessageParam.MessageKey);
					this._params[index].IsHappen = this.CheckStatus(this._statusPlayer[eventMessageParam.Status]);
				}
			}
		}

		/// <summary>
		/// The hp check runs first; the thirst/hunger check runs only when hp reports false. The
		/// combined result is stored in _isShow.
		/// </summary>
		private bool CheckStatus(IStatus status)
		{
			return this._isShow = this._transitions.HpAlertManager.Show(status) || this._transitions.ThristHungerAlert.Show(status);
		}

		private void CheckStatusForEvents(IStatus status)
		{
			bool isLow = this.CheckStatus(status);
			if (isLow && !this._isAlreadyOpenAlert)
			{
				this._isAlreadyOpenAlert = true;
				this._alertsShow.Add(status.Uid);
			}
			else
			{
				if (this._isAlreadyOpenAlert && !isLow)
				{
					this._isAlreadyOpenAlert = false;
				}
			}
		}

		/// <summary>
		/// Both alert views are updated with the status, and their results are discarded so no
		/// alert is queued.
		/// </summary>
		private void CheckStatusFor0(IStatus status)
		{
			this._transitions.HpAlertManager.Show(status);
			this._transitions.ThristHungerAlert.Show(status);
		}

		private bool CheckParamsWithSet(string methodname)
		{
			bool anyHappened = default(bool);
			for (int i = 0; i < this._params.Length; i++)
			{
				anyHappened = (anyHappened || this._params[i].IsHappen);
			}
			return this._isShow = anyHappened;
		}

		private bool CheckParams(string methodname)
		{
			bool anyHappened = default(bool);
			for (int i = 0; i < this._params.Length; i++)
			{
				anyHappened = (anyHappened || this._params[i].IsHappen);
			}
			return this._isShow = anyHappened;
		}

		public void Initialize()
		{
			this._pause.Listen(new Action<bool>(this.OnPause));
			this._unloadLevel.Listen(new Action(this.OnUnloadLevel));
			this._onConsume.Listen(new Action<Item>(this.CheckStatusOnConsume));
			this.SetParams();
		}

		/// <summary>
		/// Only hp, water and food messages are kept; null and other statuses are skipped. Example:
		/// TimeAlert [hp, stamina, food] and Type [water] give three entries: hp, food, water.
		/// </summary>
		private void SetParams()
		{
			List<LowStatusManager.Param> newParams = new List<LowStatusManager.Param>();
			var timeAlert = this._eventParams.TimeAlert;
			var paramList = timeAlert.Params;
			foreach (EventParams.EventMessageParam eventMessageParam in paramList)
			{
				string type = eventMessageParam.Status;
				if (type != null)
				{
					if (!(type == "hp"))
					{
						if (!(type == "water"))
						{
							if (type == "food")
							{
								newParams.Add(new LowStatusManager.Param(eventMessageParam.MessageKey, eventMessageParam));
							}
						}
						else
						{
							newParams.Add(new LowStatusManager.Param(eventMessageParam.MessageKey, eventMessageParam));
						}
					}
					else
					{
						newParams.Add(new LowStatusManager.Param(eventMessageParam.MessageKey, eventMessageParam));
					}
				}
			}
			var typeAlert = this._eventParams.Type;
			var typeParamList = typeAlert.Params;
			foreach (EventParams.EventMessageParam eventMessageParam in typeParamList)
			{
				string type = eventMessageParam.Status;
				if (type != null)
				{
					if (!(type == "hp"))
					{
						if (!(type == "water"))
						{
							if (type == "food")
							{
								newParams.Add(new LowStatusManager.Param(eventMessageParam.MessageKey, eventMessageParam));
							}
						}
						else
						{
							newParams.Add(new LowStatusManager.Param(eventMessageParam.MessageKey, eventMessageParam));
						}
					}
					else
					{
						newParams.Add(new LowStatusManager.Param(eventMessageParam.MessageKey, eventMessageParam));
					}
				}
			}
			this._params = newParams.ToArray();
		}

		public class Transitions
		{
			public readonly OpenSignal<ThirstHungerAlertManager> ThristHungerAlert;

			public readonly OpenSignal<HpAlertManager> HpAlertManager;
		}

		private class Param
		{
			public readonly string Uid;

			public readonly EventParams.EventMessageParam EventParam;

			/// <summary>
			/// Set by the consume and pause handlers and cleared on level unload; read to decide
			/// whether an alert opens on resume.
			/// </summary>
			public bool IsHappen;

			public Param(string uid, EventParams.EventMessageParam eventParam)
			{
				this.Uid = uid;
				this.EventParam = eventParam;
			}
		}
	}
}
