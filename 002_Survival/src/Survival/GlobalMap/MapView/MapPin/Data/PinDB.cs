using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Survival.GlobalMap.MapView.MapPin.Data
{
    /// <summary>
    /// Maps each pin type to the UI prefab used to show it.
    /// </summary>
    [CreateAssetMenu(fileName = "PinDB", menuName = "Data/PinDB", order = 1)]
    public class PinDB : ScriptableObject
    {
        [SerializeField] private List<PinTypePrefab> _pins;

        public UIPin GetPinPrefab(PinType type)
        {
            // Returns null when no entry matches the type; with duplicate types the first listed
            // wins.
            return _pins.Find(p => p.Type == type)?.Pin;
        }
        
        /// <summary>
        /// The prefab of the type's pin; the pin is made under the panel it is asked from.
        /// </summary>
        public PinUIData GetPUIData(PinType type)
        {
            var pin = GetPinPrefab(type);
            return new PinUIData { Prefab = pin == null ? null : pin.gameObject };
        }

        /// <summary>
        /// A pin of each type the base holds.
        /// </summary>
        public PinData[] Data => _pins.Select(p => new PinData { Type = p.Type }).ToArray();

        [Serializable]
        private class PinTypePrefab
        {
            public PinType Type;
            public UIPin Pin;
        }
    }
}
