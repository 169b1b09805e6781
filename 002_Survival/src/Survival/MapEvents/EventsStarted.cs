using System;
using System.Collections.Generic;
using Survival.MapEvents;
using UnityEngine;

namespace Survival.MapEvents
{
    [Serializable]
    public class EventsStarted : ISerializationCallbackReceiver
    {
        /// <summary>
        /// Not serialized by Unity; only _jsons is written, so List is empty after loading unless
        /// the callbacks fill it.
        /// </summary>
        [NonSerialized] 
        public List<EventData> List;
        [SerializeField] private List<EventJson> _jsons;
        
        public void OnBeforeSerialize()
        {
        }

        public void OnAfterDeserialize()
        {
        }
    }
}
