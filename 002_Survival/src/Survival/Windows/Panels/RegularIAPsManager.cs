/*
 * Runs the bank panel: it sells goods through the market controller and gives a coin reward for
 * watching a rewarded video. Attach builds the panel and fills the goods and IAP lists. It then
 * either detaches at once, or wires the restore button and starts counting down to the first IAP's
 * FreeAt. Tick runs every frame: it counts that timer down, dispatches the free coins signal once
 * the timer has run out, and drives the restore progress bar from the video cooldown. Video and
 * purchase results come back through the OnComplete and OnBuyComplete callbacks, while PlayerPrefs
 * keeps the exit flag and video values between sessions.
 */
using System;
using System.Collections.Generic;
using Acme.Analytics;
using Acme.Cloud.DataService;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Signals;
using Acme.Market;
using Advertising;
using Advertising.Enums;
using DefaultNamespace;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using DG.Tweening;
using Dublons.Signals;
using Observer.Interfaces;
using Other;
using Plugins.Extensions.Acme.Market.Controllers;
using Spreadsheets.Time;
using Survival.GlobalMap.Data;
using Survival.ShowFreeCoins;
using Survival.Views.UIView;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Windows.Panels
{
	public class RegularIAPsManager : Acme.Gui.Interfaces.IPanel, ITickable, IInitializable
	{
		public class Transitions
		{
			public readonly OpenSignal<PurchaseDonePopupManager, Goods> PurchaseDone;

			public readonly OpenSignal<VideoUnavailablePopup> VideoUnavailable;

			public readonly OpenSignal<AlertPopupManager, string> Failed;
		}

		private const string EVENT_COUNT_NAME = "game.bank.free.coins";

		private const string VIDEO_SHOW_COUNT_KEY = "Bank.Video.Show.Count";

		private const string VIDEO_TIMER_KEY = "iaps.video.timer";

		private const string EXIT_MANAGER_KEY = "iaps.manager.exit";

		/// <summary>
		/// OnPause, OnComplete and Tick use the literal 120 for the same cooldown, so changing the
		/// length means changing each of them.
		/// </summary>
		private const int VIDEO_TIME_FULL_RESTORE = 120;

		private const int VIDEO_MAX_SHOW = 1;

		private readonly UIRegularIAPsPanel _view;

		private readonly IAPsDataBase _goods;

		private readonly MarketProxy _marketController;

		private readonly AdvancedShopBuyer _buyer;

		private readonly AdvertiseShow _advertise;

		private readonly Transitions _transitions;

		private readonly Loading _loading;

		private readonly DublonSignals _dublonSignals;

		private readonly List<Goods> _recipes;

		private readonly List<IAPItem> _iaps;

		private readonly IDataService _dataService;

		private readonly AnalyticsManager _analytics;

		private readonly ShowFreeCoinsManager.Set _setFreeCoins;

		private readonly ShowFreeCoinsManager.Hide _hideFreeCoins;

		private readonly BaseTimeProvider _timeProvider;

		private bool _isOpen;

		/// <summary>
		/// Time at which the video cooldown ends, in ToNormalTime units; 0 means no cooldown is
		/// running.
		/// </summary>
		private int _videoTimerFinish;

		/// <summary>
		/// Time left until the first IAP's FreeAt; Tick lowers it by deltaTime.
		/// </summary>
		private float _timer;

		private float _saveTimer;

		private float _savePeriod;

		private int _videoShowCount;

		private int _prevVideoTimerFinish;

		private float _pauseTime;

		private IObserverLite<PositionType> _playerPosition;

		/// <summary>
		/// Attach sets this to 2; Tick then raises it by one each frame and clears it once it
		/// passes 30.
		/// </summary>
		private int _delayTick;

		public string Uid { get; }

		public void Attach(Transform parent)
		{
			Transform obj = UnityEngine.Object.Instantiate(Resources.Load<GameObject>("gui2/Views/UIView/7. RegularIAPS/UIRegularIAPsPanelGroup"), parent).transform;
			UnityEngine.Object.Destroy(obj.Find("Info/Coins/Buy/Button").GetComponent<ButtonAlert>());
			UnityEngine.Object.Destroy(obj.Find("Info/Coins/Restore/Button").GetComponent<ButtonAlert>());
			UnityEngine.Object.Destroy(obj.Find("Info/Coins/Buy/Button/Icon/Value").GetComponent<UITextLocalization>());
			UIGroupMain uIGroupMain = UnityEngine.Object.FindObjectOfType<UIGroupMain>();
			_view.SetPopupManagerParent(uIGroupMain.MarketPopupManager.transform);
			_recipes.Clear();
			_recipes.AddRange(_marketController.Recipes);
			_iaps.Clear();
			_iaps.AddRange(_goods.GetIAPs());
			_view.SetType(IAPsType.RewardVideo);
			_view.SetRecipes(_recipes, _iaps);
			// Exists(x => true) is true for any non-empty list. So the panel detaches when there
			// are no recipes, or when ads are disabled in the data service and the exit flag
			// written by OnBuy is 1.
			if (!_recipes.Exists(x => true) || (_dataService.Load("advertise.disable", false) && PlayerPrefs.GetInt("iaps.manager.exit", 0) == 1))
			{
				Detach();
				return;
			}
			Button button = obj.Find("Info/Coins/Restore/Button").GetComponent<Button>();
			// Old listeners are removed first, so a repeated Attach on the same button still calls
			// OnVideo only once per click.
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(OnVideo);
			int num2 = PlayerPrefs.GetInt(VIDEO_TIMER_KEY, 0);
			// _iaps[0] needs GetIAPs to return at least one item. With a stored timer of 0, now at
			// 1000 and FreeAt at 1100, the signal is held back; once now reaches FreeAt, it is
			// dispatched at once.
			if (num2 + _timeProvider.UtcNow().ToNormalTime() < _iaps[0].FreeAt)
			{
				_delayTick = 2;
			}
			else
			{
				_setFreeCoins.Dispatch();
			}
			// With now at 1000 and FreeAt at 1100 the timer starts at 100. A FreeAt in the past
			// gives a negative value, so the next Tick dispatches at once.
			_timer = _iaps[0].FreeAt - _timeProvider.UtcNow().ToNormalTime();
			OnOpen();
		}

		public void Detach()
		{
			UnityEngine.Object.Destroy(_view.gameObject);
		}

		public void Listen()
		{
			_view.Listen(OnBuy, OnVideo, OnPause);
		}

		public void Unlisten()
		{
			_view.Unlisten();
		}

		public void OnVideo()
		{
			_analytics.SendEvent("RewardButtonClick", new Dictionary<string, object>
			{
				{ "Reward Button", "Default game" }
			});
			_advertise.RewardedAd("Bank", OnComplete);
		}

		private void OnPause(bool pause)
		{
			if (pause)
			{
				_pauseTime = Time.realtimeSinceStartup;
				return;
			}
			// Returns early when no cooldown remains. Otherwise the time spent paused is added
			// before the bar is scaled: 60 left plus 20 paused gives 80, and a scale of 1 -
			// 80/120, about 0.33.
			float num = (float)(_prevVideoTimerFinish - _timeProvider.UtcNow().ToNormalTime());
			if (num <= 0f)
			{
				return;
			}
			num += Time.realtimeSinceStartup - _pauseTime;
			Transform transform = _view.transform.Find("Info/Coins/Restore/Progress");
			float num2 = 1f - num / 120f;
			transform.localScale = new Vector3(Mathf.Clamp01(num2), transform.localScale.y, transform.localScale.z);
		}

		private void OnComplete(Result advertiseResult)
		{
			float num = 0f;
			// num is the length of the fill animation. When it is zero, the method returns after
			// the switch, so load failures and not-ready results leave both bars as they were.
			switch (advertiseResult)
			{
			case Result.SCREEN_SKIP:
				num = 1f;
				break;
			case Result.SCREEN_LOAD_FAIL:
			case Result.SCREEN_ERROR:
				_transitions.VideoUnavailable.Fire();
				num = 0f;
				break;
			case Result.SCREEN_NOT_READY_YET:
				num = 0f;
				break;
			// Any other result counts as a finished video. It grants the reward of the first
			// RewardVideo goods and starts the 120 cooldown that Tick displays.
			default:
				_dublonSignals.GiveDublons(UI.MoneyType.Donat, _recipes.Find(x => x.Type == IAPsType.RewardVideo).GetReward(1));
				_videoTimerFinish = (int)(_timeProvider.UtcNow().ToNormalTime() + 120);
				num = 3f;
				break;
			}
			if (num <= 0f)
			{
				return;
			}
			Transform transform = _view.transform.Find("Info/Coins/Restore/Progress");
			transform.localScale = new Vector3(0f, transform.localScale.y, transform.localScale.z);
			Transform transform2 = _view.transform.Find("Info/Coins/Restore/Fill");
			transform2.localScale = new Vector3(0f, transform2.localScale.y, transform2.localScale.z);
			transform2.DOScaleX(1f, num).SetEase(Ease.Linear);
			if (advertiseResult == Result.SCREEN_SKIP)
			{
				_videoShowCount = 0;
				PlayerPrefs.SetInt(VIDEO_SHOW_COUNT_KEY, _videoShowCount);
			}
		}

		private void OnBuy(Goods obj)
		{
			// The exit flag is written before any check, so a RemoveAds tap sets it too.
			// OnBuyComplete sets it back to 0 only when a RemoveAds purchase fails.
			PlayerPrefs.SetInt("iaps.manager.exit", 1);
			if (obj.Type == IAPsType.RemoveAds)
			{
				return;
			}
			if (!obj.Active)
			{
				Debug.Log(" missed " + obj.Title);
				return;
			}
			_marketController.Buy(obj.Uid, OnBuyComplete);
		}

		private void OnFail()
		{
			// The failure alert appears only once the free coins timer has run out.
			if (_timer <= 0f)
			{
				_transitions.Failed.Invoke("Popups/Alert/PurchaseFailed");
			}
		}

		private void OnBuyComplete(Goods obj, Response response)
		{
			if (response.Success)
			{
				_buyer.GiveReward(obj, "bank");
				return;
			}
			if (obj.Type == IAPsType.RemoveAds)
			{
				PlayerPrefs.SetInt("iaps.manager.exit", 0);
			}
			OnFail();
		}

		public void Tick()
		{
			if (_delayTick > 0)
			{
				_delayTick++;
				if (_delayTick > 30)
				{
					_delayTick = 0;
				}
			}
			if (_timeProvider == null)
			{
				return;
			}
			// While _timer is above zero it only counts down. After it reaches zero, the free
			// coins signal is dispatched right away and then again each time _saveTimer runs
			// through _savePeriod.
			if (_timer <= 0f)
			{
				if (_saveTimer <= 0f)
				{
					_setFreeCoins.Dispatch();
					_saveTimer = _savePeriod;
				}
				else
				{
					_saveTimer -= UnityEngine.Time.deltaTime;
				}
			}
			else
			{
				_timer -= UnityEngine.Time.deltaTime;
			}
			if (_videoTimerFinish > 0)
			{
				if (_videoTimerFinish > _timeProvider.UtcNow().ToNormalTime())
				{
					// num is the part of the cooldown that has passed, so the bar shrinks over
					// time: with 30 left, num is 90 and the scale is 1 - 90/120 = 0.25.
					float num = (float)(120 - (_videoTimerFinish - _timeProvider.UtcNow().ToNormalTime()));
					Transform transform = _view.transform.Find("Info/Coins/Restore/Progress");
					float num2 = 1f - num / 120f;
					transform.localScale = new Vector3(Mathf.Clamp01(num2), transform.localScale.y, transform.localScale.z);
				}
				else
				{
					// When the cooldown ends, the bar is emptied and the finish time is reset to
					// 0, so this branch stops running; then the view's SetRestoreBonus is called.
					Transform transform2 = _view.transform.Find("Info/Coins/Restore/Progress");
					transform2.localScale = new Vector3(0f, transform2.localScale.y, transform2.localScale.z);
					_videoTimerFinish = 0;
					_view.SetRestoreBonus();
				}
			}
			if (_isOpen)
			{
				_view.SetTimer(_timer);
			}
		}

		private void OnOpen()
		{
			// No hide request is sent while the hide signal is already dispatching.
			if (_hideFreeCoins.IsDispatching)
			{
				return;
			}
			_hideFreeCoins.Dispatch("gui2/Windows/Panel/RegularIAPs/RegularIAPsPanel", Uid);
		}

		public void Initialize()
		{
		}
	}
}
