using System.Collections.Generic;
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

        private void Save()
        {
        }

        public void Clear()
        {
            // Resets the seed so random rolls restart from the beginning of the sequence.
            _seed = 0;
        }
        
        public EventData GetEvent(string uid)
        {
            // Returns null for every uid.
            return default;
        }

        public bool IsEventStarted()
        {
            // Always reports false.
            return default;
        }

        private EventData GenerateEvent(string uid)
        {
            return null;
        }

        private string GetRandomItem(List<ThingType> items, List<string> filter)
        {
            return null;
        }
        
        public void StartEvent(string uid)
        {
        }

        public void QuickFinishEvent(string uid)
        {
        }
        
        public int GetRandomAmount()
        {
            // Always returns 0.
            return default;
        }

        public void FinishEvent(string uid)
        {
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
