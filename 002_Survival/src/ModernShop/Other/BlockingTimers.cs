using System;
using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using Spreadsheets.Time;
using Statistics.Models;
using Zenject;

namespace ModernShop.Other
{
    public class BlockingTimers : IInitializable
    {
        private readonly BaseTimeProvider _timeProvider;
        private readonly IDataService _dataService;
        /// <summary>
        /// Timers are keyed by block id and saved as a whole after every change.
        /// </summary>
        private SerializableDictionary<BlockTimer> _timers;

        [Serializable]
        private class BlockTimer
        {
            public int Time;
            public long StartPoint;
        }

        private const string SAVE_KEY = "blocking.timers.set";

        /// <summary>
        /// Reloads before changing anything so the latest saved state is used. With overrideTimer
        /// false and an existing id, Add throws on the duplicate key.
        /// </summary>
        public void Set(string id, int time, bool overrideTimer = true)
        {
            Load();
            if (overrideTimer)
            {
                if (_timers.ContainsKey(id))
                    _timers.Remove(id);
            }
            _timers.Add(id, new BlockTimer() {StartPoint = DateTime.Now.Ticks, Time = time});
            Save();
        }

        /// <summary>
        /// Returns -1 for an unknown id. A value of zero or less means the timer has run out, for
        /// example Time 60 set 90 seconds ago gives -30.
        /// </summary>
        public int RemainingTime(string id)
        {
            Load();
            if (_timers.TryGetValue(id, out BlockTimer timer) == false)
                return -1;
            // DateTime ticks are 100 ns, so the tick difference converted to a TimeSpan gives the
            // elapsed seconds.
            return (int)(timer.Time - new TimeSpan(DateTime.Now.Ticks - timer.StartPoint).TotalSeconds);
        }

        private void Save()
        {
            _dataService.Set(SAVE_KEY, _timers);
        }

        private void Load()
        {
            // Missing saved data starts an empty dictionary, so the other methods never see a null
            // _timers.
            var data = _dataService.Get<SerializableDictionary<BlockTimer>>("blocking.timers.set");
            if (data == null)
                _timers = new SerializableDictionary<BlockTimer>();
            else
                _timers = data;
        }

        public void Initialize()
        {
            Load();
        }

        private string _saleUid;

        /// <summary>
        /// How long an auto sale runs once set: a day.
        /// </summary>
        private const int AutoSaleSeconds = 24 * 60 * 60;

        /// <summary>
        /// The seconds left of a timer (0 once it ran out or for none), and whether any runs.
        /// </summary>
        public int TimerUntilEnd(string id) => id == null ? 0 : Math.Max(0, RemainingTime(id));

        public bool IsTimersWork
        {
            get
            {
                Load();
                return new List<string>(_timers.Keys).Exists(id => TimerUntilEnd(id) > 0);
            }
        }

        public void SetTimerBeforeBuy(DefaultNamespace.ModernShop.TimerData data) => Set(data.Uid, (int)data.Duration.TotalSeconds);

        /// <summary>
        /// Starts the auto sale's timer unless it runs already; SaleTime is what is left of it.
        /// </summary>
        public void SetTimerBeforeAutoSale(string uid)
        {
            _saleUid = uid ?? string.Empty;
            if (TimerUntilEnd(_saleUid) <= 0)
                Set(_saleUid, AutoSaleSeconds);
        }

        public long SaleTime => TimerUntilEnd(_saleUid);

        public void DeleteTimerBuyData(string id)
        {
            Load();
            _timers.Remove(id);
            Save();
        }

        /// <summary>
        /// The offers whose timers are shown now (nothing here shows them).
        /// </summary>
        public void SetActiveTimer(string id)
        {
        }

        public void NotActiveTimer(string id)
        {
        }
    }
}
