/*
 * Keeps the started map events in a form Unity can serialize: before saving, each EventData is
 * copied into a short-keyed EventJson, and after loading the list is rebuilt from those entries.
 */
using System;
using System.Collections.Generic;
using Survival.MapEvents;
using UnityEngine;

namespace Survival.MapEvents
{
    [Serializable]
    public class EventsStarted : ISerializationCallbackReceiver
    {
        [NonSerialized] 
        public List<EventData> List;
        [SerializeField] private List<EventJson> _jsons;
        
        public void OnBeforeSerialize()
        {
            _jsons = (List ?? new List<EventData>()).ConvertAll(e => new EventJson { U = e.Uid, S = e.IsStart, T = e.EndTime, R = e.Rewards, D = e.DublonPrice });
        }

        public void OnAfterDeserialize()
        {
            // Required is not among the stored fields, so every loaded event comes back with an
            // empty requirement array.
            List = (_jsons ?? new List<EventJson>()).ConvertAll(j => new EventData { Uid = j.U, IsStart = j.S, EndTime = j.T, Rewards = j.R, DublonPrice = j.D, Required = new int[0] });
        }
    }
}
