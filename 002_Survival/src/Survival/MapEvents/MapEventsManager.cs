using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using Survival.Controllers;
using Survival.Map.Model;
using Things.Models;
using UnityEngine;

namespace Survival.MapEvents
{
    public class MapEventsManager 
    {
        private readonly IDataService _dataService;
        private readonly LocationEventsSetting _eventsSetting;
        private readonly Items _itemsDb;
        private readonly EventsStarted _events;
        private readonly PlayerManager _playerManager;
        private readonly Spreadsheets.Time.BaseTimeProvider _timeProvider;
        private int _seedValue;
        
        private int _seed
        {
            get => _seedValue;
            // Any value of 38000 or more wraps the seed back to 0, keeping it in the range 0 to
            // 37999.
            set => _seedValue = value < 38000 ? value : 0;
        }

        private const string SAVE_KEY = "map.events";

        private void Save()
        {
            _dataService.Save(SAVE_KEY, _events);
        }

        public void Clear()
        {
            // Resets the seed so random rolls restart from the beginning of the sequence.
            _seed = 0;
        }
        
        /// <summary>
        /// The running event of the uid; null when none runs.
        /// </summary>
        public EventData GetEvent(string uid)
        {
            return _events.List?.Find(e => e.Uid == uid);
        }

        public bool IsEventStarted()
        {
            return _events.List != null && _events.List.Exists(e => e.IsStart);
        }

        /// <summary>
        /// An event of the setting: it lasts a random time, needs the setting's hunger and thirst, gives one
        /// of its rewards and is finished at once for a dublon a started minute.
        /// </summary>
        private EventData GenerateEvent(string uid)
        {
            var setting = _eventsSetting.Get(uid);
            var time = _eventsSetting.GetRandomEventTime();
            var reward = setting == null ? null : GetRandomItem(setting.Reward, new List<string>());
            return new EventData
            {
                Uid = uid,
                EndTime = _timeProvider.CurrentTimeUnixSec + time,
                Required = setting == null ? new int[0] : new[] { setting.Hunger, setting.Thirst },
                Rewards = reward == null ? new string[0] : new[] { reward },
                DublonPrice = (time + 59) / 60
            };
        }

        /// <summary>
        /// One of the items (by the seed's next roll), leaving out those filtered and those the database
        /// does not hold; null when none is left.
        /// </summary>
        private string GetRandomItem(List<ThingType> items, List<string> filter)
        {
            var left = items.Select(x => x.Value).Where(x => !filter.Contains(x) && _itemsDb.GetOrNull(x) != null).ToList();
            if (left.Count == 0)
                return null;
            _seed += 3;
            return left[_seed.ToRandom().Next(0, left.Count)];
        }
        
        public void StartEvent(string uid)
        {
            _events.List ??= new List<EventData>();
            var data = GenerateEvent(uid);
            data.IsStart = true;
            _events.List.RemoveAll(e => e.Uid == uid);
            _events.List.Add(data);
            Save();
        }

        /// <summary>
        /// Ends the event now rather than at its time.
        /// </summary>
        public void QuickFinishEvent(string uid)
        {
            var data = GetEvent(uid);
            if (data == null)
                return;
            data.EndTime = _timeProvider.CurrentTimeUnixSec;
            FinishEvent(uid);
        }
        
        public int GetRandomAmount()
        {
            return _eventsSetting.GetRandomItemAmount();
        }

        public void FinishEvent(string uid)
        {
            var data = GetEvent(uid);
            if (data == null)
                return;
            data.IsStart = false;
            _events.List.Remove(data);
            Save();
        }

        /// <summary>
        /// Finishes every event that is still running, as a loaded save catches up.
        /// </summary>
        public void FinishAllDelayEvents()
        {
            foreach (var data in (_events.List ?? new System.Collections.Generic.List<EventData>()).ToArray())
                FinishEvent(data.Uid);
        }
    }
}
