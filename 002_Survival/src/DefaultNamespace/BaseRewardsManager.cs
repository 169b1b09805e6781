/*
 * Tracks a once-per-day prize whose state (day counter, start moment, ready or awaiting) is kept
 * in a data service under a key. Load reads or creates that state and must run before the timing
 * members, which measure elapsed ticks since the saved start moment. They use server time when it
 * is available and fall back on local time otherwise. CheckDaysAgain turns an awaiting prize ready
 * once a new day is reached. TakePrize from a derived class advances the counter and sends each
 * item as mail with a popup and an analytics event, and the two Listen methods register callbacks
 * for readiness and taking.
 */
using System;
using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using DefaultNamespace.AdvancedShop;
using DefaultNamespace.IO;
using Survival.Controllers;
using UnityEngine;

namespace DefaultNamespace
{
    public abstract class BaseRewardsManager
    {
        private const long TICKS_IN_DAY = TimeSpan.TicksPerDay;
        private readonly IDataService _dataService;
        private readonly GetServerTime _serverTime;
        private readonly Acme.Analytics.AnalyticsManager _analyticsManager;

        private readonly AdvancedShop.AdvancedShopWorker.AdvancedShopManager _advancedShopManager;
        private readonly DefaultNamespace.ModernShop.Mail.MailManager _mailManager;

        /// <summary>
        /// Persisted state; it is null until Load runs.
        /// </summary>
        protected SaveValue _value;
        /// <summary>
        /// Last positive server time, reused when a fresh read gives none; a failed LoadTime sets
        /// it to 0.
        /// </summary>
        private long _lastTimeFromServer;
        /// <summary>
        /// Local ticks minus the derived current time, kept only while that gap is at least 0 and
        /// under one day.
        /// </summary>
        private long _shiftServerTimeAndLocal;
        private Action _onTake;
        private Action _onReady;
        private string _saveKey;

        public virtual void TakePrize() { }

        protected enum PrizeStatus
        {
            Awaiting,
            Ready
        }
        
        public virtual int GetActualDay()
        {
            // Elapsed time is floored to whole days and counted from 1: after 1.5 days it is
            // floor(1.5)+1 = 2, and within the first day it is 1.
            var prizeDay = (int)Math.Floor(ScoreTime() / (double)TICKS_IN_DAY) + 1;
            return prizeDay;
        }

        public bool IsActualDayReady()
        {
            // A freshly created save has Day 0, so it is ready on day 1.
            return _value.Day < GetActualDay();
        }

        public long GetRemainingTime()
        {
            // Ticks until the end of day number Day: with Day 2 and 1.5 days elapsed, 0.5 day
            // remains; the result is negative once that day is past.
            return _value.Day * TICKS_IN_DAY - ScoreTime();
        }

        private long ScoreTime()
        {
            long timeServer = _serverTime.GetTimeByLocalMoment((int) (DateTime.Now.Ticks / TimeSpan.TicksPerSecond));
            if (timeServer > 0)
            {
                _lastTimeFromServer = timeServer;
            }
            else
            {
                timeServer = _lastTimeFromServer;
            }

            long timeLocal = DateTime.Now.Ticks;
            long timeShift = _shiftServerTimeAndLocal;


            // With no server time ever seen, local time minus the stored shift is used; with a
            // shift of 0 that is plain local time.
            long timeNow = timeServer > 0 ? timeServer : timeLocal - timeShift;

            if (timeLocal - timeNow >= 0 && timeLocal - timeNow < TICKS_IN_DAY)
            {
                // The first shift that falls in range is kept rather than replaced on later calls.
                _shiftServerTimeAndLocal = _shiftServerTimeAndLocal != 0 ? _shiftServerTimeAndLocal : timeLocal - timeNow;
            }
            else
            {
                _shiftServerTimeAndLocal = 0;
            }

            return timeNow - _value.TimePoint;
        }

        public bool IsTimeLoading()
        {
            return _serverTime.CheckTimeState() == TimeLoaderState.IN_PROGRESS;
        }

        /// <summary>
        /// A prize taken waits for the next day: once the day has come the prize is ready again
        /// (saved, and told to who listens); true when it turned ready now.
        /// </summary>
        public bool CheckDaysAgain()
        {
            // Nothing changes if the prize is already ready or the counted day has not yet passed
            // Day.
            if (CheckDayIsReady() || !IsActualDayReady())
                return false;
            _value.Status = PrizeStatus.Ready;
            Save();
            _onReady?.Invoke();
            return true;
        }

        public bool CheckDayIsReady()
        {
            return _value.Status == PrizeStatus.Ready;
        }

        public void ListenOnTakePrize(Action onTake)
        {
            _onTake = onTake;
        }

        public void ListenOnPrizeReady(Action onReady)
        {
            _onReady = onReady;
        }

        protected void TakePrize(List<ItemForAdd> items)
        {
            // Saved before the callback and the sends, so listeners see the advanced day.
            _value.Status = PrizeStatus.Awaiting;
            _value.Day++;
            Save();

            _onTake?.Invoke();

            foreach (var item in items)
            {
                SendPrize(item, "default");
            }
        }

        public void SendPrize(ItemForAdd prize, string placement)
        {
            _mailManager.AddMail(prize);
            ShowSendMailWindow(prize);
            _analyticsManager.PrizeTrack(prize.Uid, placement);
        }

        public void ShowSendMailWindow(ItemForAdd prize, Action onClose = null)
        {
            _advancedShopManager.ShowRewardPurchasePopup(prize.Uid, prize.Count, onClose);
        }

        public void LoadTime(Action<bool> endLoad)
        {
            _serverTime.GetTime(delegate(long time, TopTableIOResult result)
            {
                var res = result == TopTableIOResult.Ok;
                // Server time arrives in seconds and is stored in ticks; on failure 0 makes
                // ScoreTime fall back on local time.
                _lastTimeFromServer = res ? time * TimeSpan.TicksPerSecond : 0;
                endLoad?.Invoke(res);
            });
        }

        public void Load(string saveKey)
        {
            _value = new SaveValue();
            _saveKey = saveKey;
            var data = _dataService.Get(_saveKey);
            if (data == null)
            {
                // A new save starts ready on day 0 from the current local moment; Init fires
                // _onReady first, so only a listener set before Load hears it.
                Init();
                Save();
            }
            else
            {
                _value = _dataService.Load<SaveValue>(_saveKey);
            }
        }

        private void Init()
        {
            Debug.LogWarning("CHANGE LATER");
            _onReady?.Invoke();
            _value.Day = 0;
            _value.TimePoint = DateTime.Now.Ticks;
            _value.Status = PrizeStatus.Ready;
        }

        protected void Save()
        {
            _dataService.Save(_saveKey, _value);
        }

        [Serializable]
        protected class SaveValue
        {
            public int Day;
            public long TimePoint;
            public PrizeStatus Status;
        }
    }
}
