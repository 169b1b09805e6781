/*
 * Runs a timed lottery box window for the station picked in the station manager. Show loads that
 * station's container, may roll the clock back through Refresh, builds one prize per drop entry
 * and hands the first prize to the prize window at once through OnOpen. Further prizes are claimed
 * by paying dublons or by watching an interstitial ad, and both paths grant the prize at index 0
 * through OnEnoughSpace and the item-adding group. A Data instance, kept across shows, stores when
 * the box was last opened and its reset duration. The counter text shows how many of 1 +
 * AgainCount prizes have been taken.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Advertising.Enums;
using Boxes;
using DefaultNamespace;
using Dublons.Signals;
using DropContainers;
using DropContainers.Models;
using Installers;
using Spreadsheets;
using Spreadsheets.Stepables;
using Spreadsheets.Time;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Models;
using Survival.Signals;
using Survival.Utils;
using Survival.Views.UIView;
using Things.Models;

namespace Survival.Windows
{
    public class LotteryBoxWindowManager : AbstractWindowManager, IStepable, IPopUp
    {
        public bool IsPaused { get; }
        
        public class Transitions
        {
            public readonly OnBack OnBack;
            public readonly OpenSignal<MainBoxPrizeOpenManager, MainBoxPrizeOpenManager.PrizeForMainBox> Prize;
        }
        
        /// <summary>
        /// Keeps the last-open moment and the reset duration in LongEntry values and measures them
        /// in the time provider's UTC seconds.
        /// </summary>
        private class Data
        {
            private readonly LongEntry _timestamp;
            private readonly LongEntry _duration;
            private readonly BaseTimeProvider _timeProvider;

            public Data(LongEntry timestamp, LongEntry duration, BaseTimeProvider timeProvider)
            {
                _timestamp = timestamp;
                _duration = duration;
                _timeProvider = timeProvider;
            }

            /// <summary>
            /// Remaining seconds are the duration minus the time passed since ticks. With duration
            /// 3600, now 1000 and ticks 400, 600 seconds have passed and 3000 remain. The result
            /// goes negative once the duration is exceeded and is truncated to int.
            /// </summary>
            public int GetTimer(long ticks)
            {
                var offsetSeconds = _timeProvider.GetUtcSeconds() - ticks;
                return (int)(_duration.Value - offsetSeconds);
            }

            /// <summary>
            /// True only while no open moment is stored, that is while the timestamp value is 0.
            /// </summary>
            public bool IsTimer()
            {
                var ticks = _timestamp.Value;
                return ticks == 0;
            }

            /// <summary>
            /// Stamps the current UTC seconds; it runs on every OnOpen and at the start of Refresh.
            /// </summary>
            public void Start()
            {
                _timestamp.Value = _timeProvider.GetUtcSeconds();
            }
        }

        private readonly UILotteryBoxWindow _view;
        private readonly Transitions _transitions;
        private readonly StationManager _stationManager;
        private readonly Items _items;
        private readonly AddItemGroup _addItems;
        private readonly DublonSignals _dublonSignals;
        private readonly AdvertiseShow _advertiseShow;
        private readonly BaseTimeProvider _timeProvider;
        
        private DropContainerModel _currentContainer;
        private BoxSetting _currentSetting;
        private string _availableThrough;
        private Data _data;
        private float _nextTimeUpdate;
        /// <summary>
        /// Prizes handed out since the last Refresh, shown as the numerator of the n/(1 +
        /// AgainCount) counter.
        /// </summary>
        private int _currentReward;
        private bool _isRefresh;
        private string _textLocalized;
        /// <summary>
        /// Prizes still to hand out: OnOpen takes from the front, and OnEnoughSpace grants whatever
        /// sits at index 0.
        /// </summary>
        private List<MainBoxPrizeOpenManager.PrizeForMainBox> _currentPrizes;

        public void Step()
        {
        }

        public override void Listen()
        {
            _view.ButtonClose.onClick.AddListener(OnClose);
            _view.ButtonOpen.onClick.AddListener(OnOpen);
            _view.ButtonDublon.onClick.AddListener(OnDublonsEnough);
            _view.ButtonVideo.onClick.AddListener(OnOpenVideo);
        }

        public override void Show()
        {
            base.Show();
            _view.gameObject.SetActive(true);
            
            _textLocalized = LocalizationUtils.Localize("battle_pass_window_free").ToUpper();
            var index = _stationManager.SelectedBuildIndex;
            _currentContainer = _stationManager.GetStations(index);
            // Created on the first Show only; later shows keep it, including the duration read
            // from the container shown at that time.
            _data ??= new Data(new LongEntry(), new LongEntry(_currentContainer.UntilReset), _timeProvider);
            // A container that reports a reset rolls the clock and clears the reward count before
            // the setting and prizes are read.
            _isRefresh = _currentContainer.IsReset();
            _view.TextName.text = _currentContainer.Name;

            if (_isRefresh)
            {
                Refresh();
            }
            
            _currentSetting = _stationManager.CurrentSetting(_currentContainer);

            // Prizes are rebuilt on every show, and OnOpen then hands the first one out at once,
            // so the container must yield at least one item entry.
            RefreshPrizes();
            OnOpen();
            StartTimer();
            var isFuture = _data.IsTimer();

            // Picks the locked texts when no open moment is stored, otherwise the pay-again texts
            // with the price and counter.
            if (isFuture)
            {
                _view.ButtonOpen.interactable = false;
                _view.TextOpenValue.text = LocalizationUtils.LocalizeLotteryBox("lotteryOpen");
                _view.TextAgain.text = LocalizationUtils.LocalizeLotteryBox("lotteryHowMuch");
                _view.TextAvailable.text = LocalizationUtils.LocalizeLotteryBox("lotteryAgain");
                _view.TextHowDublon.text = LocalizationUtils.LocalizeLotteryBox("lotteryAgainDublon");
            }
            else
            {
                var dublons = _currentSetting.Dublons;
                _dublonSignals.IsEnough(OnDublonsEnough, dublons);
                // With AgainCount 2 and one prize already given, the counter reads 1/3.
                var countPage = 1 + _currentSetting.AgainCount;
                var sizeCount = $"{_currentReward}/{countPage}";
                _view.TextAgain.text = LocalizationUtils.LocalizeLotteryBox("lotteryHowMuch", sizeCount);
                _view.TextHowDublon.text = $"{dublons}";
                _view.ButtonOpen.interactable = true;
                _view.TextOpenValue.text = LocalizationUtils.LocalizeLotteryBox("lotteryGet");
            }

            // Set after OnOpen, so it overrides the true that OnOpen sets when prizes remain; a
            // shown window starts with the video button off.
            _view.ButtonVideo.interactable = false;
            
            _view.ContainerStack.UpdateView(_currentContainer, _currentSetting);
        }

        /// <summary>
        /// Drops the close, open and video listeners added in Listen before going back, so those
        /// buttons stay dead until Listen attaches them again.
        /// </summary>
        private void OnClose()
        {
            _view.ButtonClose.onClick.RemoveAllListeners();
            _view.ButtonOpen.onClick.RemoveAllListeners();
            _view.ButtonVideo.onClick.RemoveAllListeners();

            _signals.Execute<OnBack>();
        }

        /// <summary>
        /// Stores the remaining seconds, computed against the provider's GetTime value, as the next
        /// update point.
        /// </summary>
        private void StartTimer()
        {
            _nextTimeUpdate = _data.GetTimer(_timeProvider.GetTime());
        }

        /// <summary>
        /// Sends the front prize to the prize window and removes it. Emptying the list turns the
        /// open button off; otherwise the video button is offered for the next prize. The counter
        /// then advances and the timestamp is restamped: with AgainCount 1 the text moves from 1/2
        /// to 2/2.
        /// </summary>
        private void OnOpen()
        {
            _signals.Execute(_transitions.Prize, _currentPrizes[0]);

            _currentPrizes.RemoveAt(0);
            
            if (_currentPrizes.Count == 0)
            {
                _view.ButtonOpen.interactable = false;
            }
            else
            {
                _view.ButtonVideo.interactable = true;
            }
            
            ++_currentReward;
            var sizeCount = $"{_currentReward}/{1 + _currentSetting.AgainCount}";
            _view.TextAgain.text = LocalizationUtils.LocalizeLotteryBox("lotteryHowMuch", sizeCount);
            _data.Start();
        }

        /// <summary>
        /// Removes its own listener first so repeated clicks take the price once, then charges the
        /// setting's dublons and grants the prize at index 0.
        /// </summary>
        private void OnDublonsEnough()
        {
            _view.ButtonDublon.onClick.RemoveAllListeners();
            var dublonsCount = _currentSetting.Dublons;
            _dublonSignals.Take(dublonsCount);

            OnEnoughSpace(0);
        }

        /// <summary>
        /// Adds the prize's items. On a false result the window signals back without recording
        /// anything. On success the prize's OnClose runs, which for prizes from GetPrizes redraws
        /// the container stack, and the item is set under CountAvailableBox with the given index.
        /// </summary>
        private void OnEnoughSpace(int index)
        {
            _addItems.Execute(_currentPrizes[index].ItemForAdd, res =>
            {
                if (!res)
                {
                    _signals.Execute(_transitions.OnBack);
                    return;
                }

                _currentPrizes[index].OnClose();
                _items.Set(_currentPrizes[index].Item.Id, Item.Category.CountAvailableBox, index);
            });
        }

        /// <summary>
        /// The video listener is taken off while the ad runs and OnVideo puts it back, so a second
        /// tap cannot request another ad in the meantime.
        /// </summary>
        private void OnOpenVideo()
        {
            _view.ButtonVideo.onClick.RemoveAllListeners();
            _signals.Execute(_advertiseShow, AdvertiseType.Interstitial, AdMobID.BoxVideo, OnVideo);
        }

        /// <summary>
        /// A result without a video leaves everything else as it is. Otherwise the prize at index 0
        /// is granted, and the open button is left with OnOpen as its only listener; clearing
        /// before AddListener keeps it from being attached twice.
        /// </summary>
        private void OnVideo(Result result)
        {
            _view.ButtonVideo.onClick.AddListener(OnOpenVideo);

            if (result.NoVideo())
            {
                return;
            }
            
            _view.ButtonOpen.onClick.RemoveAllListeners();
            
            OnEnoughSpace(0);
            
            _view.ButtonOpen.onClick.RemoveAllListeners();
            _view.ButtonOpen.onClick.AddListener(OnOpen);
        }

        /// <summary>
        /// Restamps the open moment and moves the time provider to _availableThrough minus a share
        /// of the reset duration. With duration 3600 and percentage 0.25 the offset is 900, so a
        /// timestamp of 10000 becomes 9100. A share of 0.5 on 3 seconds rounds away from zero to 2.
        /// </summary>
        private void Refresh()
        {
            _data.Start();
            var timestamp = _availableThrough.ToTimestamp();
            var duration = _currentContainer.UntilReset;
            var offsetPercent = SandboxProgressPercentage.GetPercentage();
            var offsetDuration = (int)MathF.Round(offsetPercent * duration, MidpointRounding.AwayFromZero);
            timestamp -= offsetDuration;
            _timeProvider.ScrollToSeconds(timestamp);
            _currentReward = 0;
        }

        private void RefreshPrizes()
        {
            _currentPrizes = GetPrizes();
        }

        /// <summary>
        /// One prize for each of the box's items (its least amount, at least one); closing it shows the
        /// box again.
        /// </summary>
        private List<MainBoxPrizeOpenManager.PrizeForMainBox> GetPrizes()
        {
            var prizes = new List<MainBoxPrizeOpenManager.PrizeForMainBox>();
            // A null Content or DropByTypes yields an empty list; the entries of every drop type
            // are flattened in order.
            foreach (var entry in _currentContainer.Content?.DropByTypes?.SelectMany(d => d.Items) ?? Enumerable.Empty<ItemEntry>())
            {
                // A Min of 0 or below still gives one item; a Min of 3 gives three.
                var count = Math.Max(1, entry.Min);
                prizes.Add(new MainBoxPrizeOpenManager.PrizeForMainBox(_items.Get(entry.Name), count,
                    () => _view.ContainerStack.UpdateView(_currentContainer, _currentSetting), new ItemForAdd(entry.Name, count)));
            }
            return prizes;
        }

        private string GetTimer()
        {
            return default;
        }
    }
}
