/*
 * Runs the window that offers a superbox to be opened, either with a key item or with a rewarded
 * video. Open stores the box's value, and Show reads it, so Open has to come first. Show pauses
 * the game, rewires the buttons, starts a countdown and picks the key panel or the daily panel by
 * the box's type. The open button spends a key through TakeFirst, and a watched video runs the
 * box's callback. Either way this window hides and the prize window opens through the
 * PrizeReceiver transition. A failed key take instead raises ShowTry and shows the shop prompt.
 * Each Step call counts the timer down while the window is shown.
 */
using System;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Advertising.Enums;
using DefaultNamespace;
using DefaultNamespace.AdvancedShop;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using DropContainers.Resource;
using Dublons.Signals;
using Statistics.Signals;
using Survival.Helpers;
using Survival.Views;
using Spreadsheets.Stepables;
using Spreadsheets.Time;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Windows{
    /// <summary>
    /// Окно для открытия суперящика.
    /// </summary>
    public class SuperboxManagerBase : AbstractWindowManager, IPopUp, IStepable, IOpen<SuperboxManagerBase.SuperboxWindowValue> {
        
        /// <summary>
        /// What Open hands the window: Show switches on Type, and OnCompleteVideo runs
        /// OnVideoCompleted after a full view.
        /// </summary>
        public class SuperboxWindowValue {
            public TypeSuperbox Type;
            public Action OnVideoCompleted;

            public SuperboxWindowValue() {
            }

            /// <summary>
            /// A box of these prizes with its picture and subtitle, how many it shows, its delay, and a free box;
            /// the window reads only the video's callback and whether the box is free.
            /// </summary>
            public SuperboxWindowValue(System.Collections.Generic.List<Survival.Models.ItemEntry> items, string icon, string subTitle, int count, float delay, Action onVideoCompleted, bool free) {
                OnVideoCompleted = onVideoCompleted;
                // This constructor yields only Ordinary or Free; Go and Chest need the Type field
                // set directly.
                Type = free ? TypeSuperbox.Free : TypeSuperbox.Ordinary;
            }
        }
        
        protected readonly Items _itemsDb;
        private readonly SuperboxWindow _view;
        private readonly OnBack _onBack;
        private readonly AdvertiseShow _advertise;
        private readonly IDataService _dataService;
        private readonly DropContainersData _containersData;
        private readonly Transitions _transitions;
        private readonly StatisticsAdd _statisticsAdd;
        private readonly DublonSignals _dublonSignals;
        private readonly PauseSettings _pauseSettings;
        private readonly WindowsController _windows;
        private readonly BaseTimeProvider _timeProvider;
        private readonly StopTimersSettings _stopTimersSettings;
        
        /// <summary>
        /// Seconds left on the daily countdown: set in Show, lowered by Step, never below zero.
        /// </summary>
        private long _timer;
        private SuperboxWindowValue _value;
        /// <summary>
        /// Set by Show and cleared by OnClose; Step does nothing while it is false.
        /// </summary>
        private bool _show;
        public bool IsPaused { get; }

        public class Transitions {
            /// <summary>
            /// Its Dispatch returns the prize window's manager, which the caller then shows.
            /// </summary>
            public readonly OpenSignal<SuperboxReceivePrizeManager> PrizeReceiver;
        }

        /// <summary>
        /// Ordinary shows the key (lockpick) panel; Free, Go and Chest show the daily panel
        /// instead.
        /// </summary>
        public enum TypeSuperbox {
            Ordinary = 0,
            Free = 1,
            Go = 2,
            Chest = 3,
        }

        public override void Show() {
            base.Show();
            _show = true;
            // The game stays paused while the window is up; OnClose, a video not watched or the prize
            // window's take lifts the pause.
            _pauseSettings.IsPaused = true;
            
            // Each action and Hide disable these buttons, so a window shown again would stay dead
            // without this.
            _view.BtnUp.interactable = true;
            _view.BtnClose.interactable = true;
            _view.BtnOpen.interactable = true;
            
            // Cleared first so that showing the window again doesn't stack handlers and run each
            // press twice.
            _view.BtnUp.onClick.RemoveAllListeners();
            _view.BtnOpen.onClick.RemoveAllListeners();
            _view.BtnClose.onClick.RemoveAllListeners();
            _view.BtnOpenShop.onClick.RemoveAllListeners();
            
            _view.BtnUp.onClick.AddListener(OnGo);
            _view.BtnOpen.onClick.AddListener(OnOpen);
            _view.BtnClose.onClick.AddListener(OnClose);
            // The shop button logs its analytics event, then calls the OnOpenLockpick hook, which
            // is empty in this class.
            _view.BtnOpenShop.onClick.AddListener(delegate {
                var analyticsRaft = new Adrvertise.AnalyticsRaft("UIView.SuperboxWindow", "BtnOpenShop");
                analyticsRaft.NewEventSuperBox();
                OnOpenLockpick();
            });

            // Seconds elapsed since today's UTC midnight. At 10 s past, the timer is 30 − 10 = 20;
            // at 100 s past, 30 − 100 is negative and is clamped to 0.
            long seconds = _timeProvider.CurrentTimeUnixSec - SecondsToDailyReset();
            _timer = (long)(30 - seconds);
            if (_timer < 0) {
                _timer = 0;
            }

            // A null _value throws here, which is why Open must run before Show.
            switch (_value.Type) {
                case TypeSuperbox.Ordinary:
                    _view.DailyRoot.gameObject.SetActive(false);
                    _view.OpenLockpickRoot.gameObject.SetActive(true);
                    break;
                case TypeSuperbox.Free:
                    _view.OpenLockpickRoot.gameObject.SetActive(false);
                    _view.DailyRoot.gameObject.SetActive(true);
                    break;
                case TypeSuperbox.Go:
                    _view.OpenLockpickRoot.gameObject.SetActive(false);
                    _view.DailyRoot.gameObject.SetActive(true);
                    break;
                case TypeSuperbox.Chest:
                    _view.DailyRoot.gameObject.SetActive(true);
                    _view.OpenLockpickRoot.gameObject.SetActive(false);
                    break;
            }
        }

        public override void Hide(System.Action onComplete) {
            // Disabled before the hide transition so that a press during it can't start a second
            // action.
            _view.BtnUp.interactable = false;
            _view.BtnClose.interactable = false;
            _view.BtnOpen.interactable = false;

            base.Hide(onComplete);
        }

        public override void Listen() {
            // Kept until the window hides, so a later back press doesn't reach the closed window.
            Signal(_onBack.AddListener(delegate {
                // The back event can arrive while the window is inactive; it is ignored then.
                if (!_view.gameObject.activeSelf) return;
                // The first back press after a failed key take only dismisses the shop prompt; the
                // next one closes the window.
                if (_containersData.ShowTry) {
                    _containersData.ShowTry = false;
                }
                else {
                    OnClose();
                }
            }));
        }

        protected virtual void OnLockpick() {
        }

        protected virtual void OnOpenLockpick() {
        }

        private void OnDublon() {
            if (_containersData.ShowTry) {
                _containersData.ShowTry = false;
            }

            Hide(delegate {
                _dublonSignals.OpenShop.Dispatch(delegate { }, this);
            });
        }
        
        /// <summary>
        /// The buttons are locked so that the ad can't be started twice; OnCompleteVideo receives
        /// the result and unlocks nothing itself.
        /// </summary>
        protected void OnFree() {
            var analyticsRaft = new Adrvertise.AnalyticsRaft("UIView.SuperboxWindow", "OnFree");
            analyticsRaft.NewEventSuperBox();
            _view.BtnClose.interactable = false;
            _view.BtnOpen.interactable = false;
            _view.BtnUp.interactable = false;
            
            _advertise.Show(Change.UIView_SuperBoxWindowReward, OnCompleteVideo);
        }

        /// <summary>
        /// Handler of the up button; it takes the same ad path as OnFree.
        /// </summary>
        private void OnGo() {
            var analyticsRaft = new Adrvertise.AnalyticsRaft("UIView.SuperboxWindow", "OnGo");
            analyticsRaft.NewEventSuperBox();
            _view.BtnClose.interactable = false;
            _view.BtnOpen.interactable = false;
            _view.BtnUp.interactable = false;
            
            _advertise.Show(Change.UIView_SuperBoxWindowReward, OnCompleteVideo);
        }
        
        private void OnOpen() {
            // Check for interactions restrictions
            if (_containersData.ShowTry) return;

            // Take the item. If can't - quit from the opening
            if (!_containersData.TakeFirst(OnLockpick)) {
                // While this stays true, OnOpen ignores presses; a back press clears it.
                _containersData.ShowTry = true;

                _view.ToShop.Select();
                _view.ToShop.Show();

                return;
            }

            _view.BtnClose.interactable = false;
            _view.BtnOpen.interactable = false;
            _view.BtnUp.interactable = false;
            
            // The prize window is opened only once this window's hide has completed.
            Hide(delegate {
                var manager = _transitions.PrizeReceiver.Dispatch(this);
                manager.Show();
            });
        }

        /// <summary>
        /// A watched video opens the box as a key does: its callback runs and the prize window opens as
        /// this one closes; any other result only closes it and lifts the pause.
        /// </summary>
        private void OnCompleteVideo(Result obj) {
            if (obj != Result.CompleteWatching) {
                Hide(delegate {
                    _pauseSettings.IsPaused = false;
                });
                return;
            }

            // Null-conditional, because a value made by the parameterless constructor has no
            // callback.
            _value.OnVideoCompleted?.Invoke();
            Hide(delegate {
                _transitions.PrizeReceiver.Dispatch(this).Show();
            });
        }

        private void SetDailyTimer() {
            // Shown as hh:mm:ss; for example, a timer of 20 reads 00:00:20.
            _view.DailyInfo.SetText(FormatTimespan(TimeSpan.FromSeconds(_timer)));
        }
        
        /// <summary>
        /// Closes by playing the view's OnHidden transition directly rather than calling Hide. It
        /// lifts the pause and clears _show, so Step stops counting.
        /// </summary>
        private void OnClose() {
            var analyticsRaft = new Adrvertise.AnalyticsRaft("UIView.SuperboxWindow", "OnClose");
            analyticsRaft.NewEventSuperBox();
            _show = false;
            
            _view.btnRating.onClick.RemoveAllListeners();
            
            _pauseSettings.IsPaused = false;

            _view.BtnUp.interactable = false;
            _view.BtnClose.interactable = false;
            _view.BtnOpen.interactable = false;
            
            _view.GetTransition(Transition.OnHidden).Play(delegate {
            });
        }

        /// <summary>
        /// Each call lowers the timer by one and redraws it: 20 becomes 19, shown as 00:00:19. At 1
        /// it writes 00:00:00, and calls after that return early.
        /// </summary>
        public void Step() {
            if (!_show || _timer <= 0) {
                return;
            }

            _timer--;
            SetDailyTimer();
        }

        /// <summary>
        /// Only stores the value; nothing is shown until Show runs.
        /// </summary>
        public void Open(SuperboxWindowValue value) {
            _value = value;
        }

        /// <summary>
        /// The moment (Unix seconds) of the last daily reset: today's midnight UTC on the game's clock.
        /// </summary>
        private long SecondsToDailyReset() => _timeProvider.CurrentTimeUnixSec / 86400 * 86400;

        /// <summary>
        /// hh is the hour within a day, so a span of a day or more loses its days.
        /// </summary>
        private static string FormatTimespan(TimeSpan time) => time.ToString(@"hh\:mm\:ss");
    }
}
