/*
 * Decides when the special offer icon and window appear. Initialize loads a saved show counter
 * into the static SpecialOfferModel, shows the icon if the shop and window checks allow it, and
 * arms a countdown when earlier game starts are recorded. Tick then counts down while the window
 * check passes and, once the countdown is deep enough, opens the daily pack through the shop
 * manager and saves the lowered counter.
 */
using Acme.Cloud.DataService.Interfaces;
using Acme.Utils;
using Adrvertise;
using DefaultNamespace.ModernShop;
using Installers;
using Spreadsheets.Time;
using Statistics;
using System;
using System.Collections.Generic;
using Acme.Gui.Controllers;
using Construct.Replace.Signals;
using Zenject;

namespace Survival.SpecialOfferModul
{
    public class SpecialOfferStarter : ITickable, IInitializable
    {
        private const int AMOUNT_SPECIAL_OFFERS = 2;
        public static string GAME_STARTED_COUNT = "game.started.count";
        public static string OFFER_PURCHASED_COUNT = "offer.purchased.count";
        private const string DAILY_SAVE = "daily.specialoffer";
        /// <summary>
        /// Key under which the show counter list is stored as JSON.
        /// </summary>
        private const string SHOW_SAVE = "new.year.sequence";
        private const float DELAY_BEFORE_SHOW = 2.5f;
        private const int MAX_DAY_SHOW = 10;

        private readonly GameTimer _gameTimer;
        private readonly EndGameTimer _endGameTimer;
        /// <summary>
        /// Zero means idle, and Tick does nothing. Initialize sets it to -1, and each passing Tick
        /// lowers it by one. From -10 on, the window opens. Example: -1 reaches -10 after nine
        /// ticks, so ShowWindow first runs on the tenth tick and runs again on later ticks while
        /// the window check holds.
        /// </summary>
        private int _specialOfferTimer;
        private readonly IDataService _dataService;
        private readonly SpecialOfferIconManager _specialOfferIconManager;
        private readonly AnalyticsRaft _analyticsRaft;
        private DailyShow _dailyShow;
        private readonly ModernShopManager _modernShopManager;
        private readonly WindowsController _windows;
        /// <summary>
        /// Set when the offer came due while another window was open. It lets the Window check pass
        /// despite open windows.
        /// </summary>
        private bool _waitOpenWindow;
        private readonly ReplaceSignals _replaceSignals;
        private readonly StatisticsManager _statistics;
        private readonly BaseTimeProvider _timeProvider;

        public SpecialOfferStarter(
            SpecialOfferIconManager specialOfferIconManager,
            AnalyticsRaft analyticsRaft, ModernShopManager modernShopManager,
            WindowsController windows, ReplaceSignals replaceSignals,
            GameTimer gameTimer, EndGameTimer endGameTimer,
            StatisticsManager statistics, BaseTimeProvider timeProvider,
            IDataService dataService)
        {
            _specialOfferIconManager = specialOfferIconManager;
            _analyticsRaft = analyticsRaft;
            _modernShopManager = modernShopManager;
            _windows = windows;
            _replaceSignals = replaceSignals;
            _gameTimer = gameTimer;
            _endGameTimer = endGameTimer;
            _statistics = statistics;
            _timeProvider = timeProvider;
            _dataService = dataService;
        }

        /// <summary>
        /// Loads the shows counted and shows the icon; the offer's countdown starts from the
        /// second game started on (the count before this start).
        /// </summary>
        public void Initialize()
        {
            // Must run before Run and Tick, because IsNeedOpen and SaveEventsShow read
            // SpecialOfferModel.CountShow.
            LoadEventsShow();
            Run();
            // GetGameStart also passes 1 to OnAdd for the start statistic, so each call affects
            // the stored count.
            if (GetGameStart() > 0)
                _specialOfferTimer = -1;
        }

        private void Run()
        {
            SpecialOfferModel.IsFirstExit = false;
            ShowButton();
        }

        private void ShowWindow()
        {
            YG.YandexGame.ResumeAllVolumes();
            // Defers opening while another window is open instead of stacking on it.
            if (_windows.IsAnyWindowOpened)
                _waitOpenWindow = true;
            else
                OpenSpecialOffer();
        }

        private void EndTimerSpecialOffer(int id)
        {
            // Always drops the quest timer; only id 0 also stops the countdown by returning it to
            // idle.
            _gameTimer.Remove("ProgressQuestsTimer");
            if (id == 0)
                _specialOfferTimer = 0;
        }

        private void OpenWindowSpecOffer()
        {
            // The waiting flag is cleared only when OpenDailyPack reports false.
            if (!_modernShopManager.OpenDailyPack())
                _waitOpenWindow = false;
        }

        private void OpenSpecialOffer()
        {
            _modernShopManager.OpenDailyPack();
            // Saves the lowered counter whether or not OpenDailyPack succeeded.
            SaveEventsShow();
        }
        private bool IsNeedOpen()
        {
            List<int> arr = SpecialOfferModel.CountShow;

            // True when there are no counts or the first count is zero or below. Example: the
            // default {0, 0} gives true.
            return (arr == null) || !(arr[0]>0);
        }

        private bool CheckNeedShow(CheckType checkType)
        {
             

            switch (checkType)
            {
                case CheckType.Button:
                    // Shown either after a first exit, or when the shop is closed and its sale not
                    // reached; in both cases no window may be open. Run clears IsFirstExit first,
                    // so at startup only the second branch applies.
                    return (SpecialOfferModel.IsFirstExit||
                        (!_modernShopManager.IsOpen && !_modernShopManager.SaleReached()))&& !_windows.IsAnyWindowOpened;
                case CheckType.Window:
                    return IsNeedOpen() && (!_windows.IsAnyWindowOpened || _waitOpenWindow);
            }

            return false;
        }

        private void SaveEventsShow()
        {
            var countShow = SpecialOfferModel.CountShow;
            // Expects CountShow to hold at least one entry.
            countShow[0]--;
            var jCountShow = CountShowJSON.Serialize(countShow);
            _dataService.SaveString(SHOW_SAVE, jCountShow);
        }

        private void LoadEventsShow()
        {
            // The empty string default marks that nothing was saved yet.
            var save = _dataService.GetObject(SHOW_SAVE, string.Empty);

            if (!string.IsNullOrEmpty(save))
            {
                SpecialOfferModel.CountShow = CountShowJSON.Deserialize(save);
                return;
            }

            // On first run it writes {0, 0}, so later loads take the deserialize branch.
            List<int> list = new List<int> { 0, 0 };
            SpecialOfferModel.CountShow = list;
            var jCountShow = CountShowJSON.Serialize(list);
            _dataService.SaveString(SHOW_SAVE, jCountShow);
        }

        private int GetGameStart()
        {
            var save = _statistics.Get(GAME_STARTED_COUNT);
            // When HasVariants is true, this returns 0 without touching the statistic.
            if (save.HasVariants<int>())
                return default;
            var count = save.Value<int>();
            _statistics.OnAdd(GAME_STARTED_COUNT, 1);
            return count;
        }

        private int CountOfferPurchased()
        {
            var save = _statistics.Get(OFFER_PURCHASED_COUNT);
            if (save.HasVariants<int>())
                return default;
            var count = save.Value<int>();
            return count;
        }

        private void ShowButton()
        {
            if (CheckNeedShow(CheckType.Button))
            {
                // The listener is set only together with showing the icon.
                _specialOfferIconManager.ShowSpecialOfferIcon();
                _specialOfferIconManager.SetButtonListener(ClickSpecialOffer);
            }
        }

        private void SetIcon()
        {
            _specialOfferIconManager.SetIcon(SpecialOfferModel.Model.Interface.Icon);
        }

        private void ClickSpecialOffer()
        {
            OpenWindowSpecOffer();
        }

        private void OnQuestStart(string quest, int index)
        {
            // Only this quest id hides the icon; any other is ignored.
            if (quest != "ADVERTISE_PROGRESS")
                return;
            _specialOfferIconManager.HideSpecialOfferIcon();
        }

        public void BuyOffer()
        {
        }

        public void Tick()
        {
            // The early return also skips the decrement, so the countdown pauses while the window
            // check fails.
            if (_specialOfferTimer == 0 || !CheckNeedShow(CheckType.Window))
                return;

            if (_specialOfferTimer <= -10)
                ShowWindow();
            _specialOfferTimer--;
        }
        
        [Serializable]
        private class DailyShow
        {
            public List<Date> Days;

            /// <summary>
            /// Compares day and month only, so a listed date matches in every year.
            /// </summary>
            public bool IsTodayShow(int day, int month)
            {
                var now = new Date { Day = day, Month = month };
                return Days.Exists(x => x.Day == now.Day && x.Month == now.Month);
            }
        }
        
        private enum CheckType
        {
            Window, Button
        }

        [Serializable]
        private class Date
        {
            public int Day;
            public int Month;
        }
    }
}
