/*
 * Keeps stop timers as a list of uid, start time in Unix seconds and duration in seconds. The list
 * is loaded from the data service under one key when the manager is built and saved back after
 * each Start, Stop and TryCreate. Remaining time is the duration minus the seconds elapsed since
 * the start. Once it reaches zero or below, the entry is dropped when that remaining time is next
 * read.
 */
using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs
{
    public class StopTimersManager : IStopTimers
    {
        private readonly IDataService _dataService;
        private readonly StopTimersSettings _settings;
        private const string SAVE_KEY = "stop.timers.values";

        /// <summary>
        /// At most one entry per uid, because Start and TryCreate first clear any entry with that
        /// uid.
        /// </summary>
        private List<StopTimerSaveValue> _list;

        public StopTimersManager(IDataService dataService, StopTimersSettings settings)
        {
            _dataService = dataService;
            _settings = settings;
            Load();
        }

        /// <summary>
        /// Restarts from now with the settings' duration for the uid, replacing any running timer,
        /// and saves.
        /// </summary>
        public void Start(string uid)
        {
            RemoveTime(new StopTimerSaveValue
            {
                Uid = uid
            });
            
            _list.Add(new StopTimerSaveValue
            {
                Time = TimeManager.UTCProviderUnixSec,
                Uid = uid,
                HoursDuration = _settings.GetTime(uid),
            });
            Save();
        }

        public long GetCurrentTime(string uid)
        {
            var find = _list.Find(x => x.Uid == uid);
            if (find == null) return 0;
            var value = find.HoursDuration;
            
            var setTime = find.Time;
            var currentTime = TimeManager.UTCProviderUnixSec;

            // Example: duration 7200, start 1000, now 1500 gives 7200 - 500 = 6700 seconds left.
            // An unknown uid gives 0.
            var difference =   (value -(currentTime - setTime));
            
            // The removal stays in memory only until a later Start, Stop or TryCreate saves.
            if (difference <= 0)
            {
                RemoveTime(find);
            }

            return difference;
        }

        /// <summary>
        /// Matches on Uid only, so the argument needs just its Uid set.
        /// </summary>
        private void RemoveTime(StopTimerSaveValue value)
        {
            // Walking backwards keeps removals from shifting the entries still to be checked.
            for (int i = _list.Count - 1; i >= 0; i--)
            {
                var item = _list[i];
                if (item.Uid == value.Uid)
                {
                    _list.Remove(item);
                }
            }
        }

        public bool IsStart(string uid)
        {
            return _list.Exists(x => x.Uid == uid);
        }

        private void Load()
        {
            var valueList = _dataService.Get(new List<StopTimerSaveValue>(), SAVE_KEY, true);

            if (valueList == null)
            {
                _list = new List<StopTimerSaveValue>();
                return;
            }

            // Copies the loaded values into a new list the manager owns.
            _list = valueList.ToList();
        }

        private void Save()
        {
            _dataService.Save(_list, SAVE_KEY, true);
        }

        public void Stop(string uid)
        {
            RemoveTime(new StopTimerSaveValue { Uid = uid });
            Save();
        }

        /// <summary>
        /// Returns false without changes while a timer for the cell's uid runs. Otherwise it starts
        /// one and returns true.
        /// </summary>
        public bool TryCreate(DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data.AdvancedShopCellValue cell)
        {
            if (IsStart(cell.Uid))
                return false;

            Start(cell.Uid);
            // A positive duration on the cell replaces the settings' duration for this timer. Zero
            // or less keeps the settings' value.
            if (cell.NeedStopTimer.HoursDuration > 0)
                _list.Find(x => x.Uid == cell.Uid).HoursDuration = cell.NeedStopTimer.HoursDuration;
            Save();
            return true;
        }
    }
}
