using System;
using System.Collections.Generic;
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
        
        [Serializable]
        private class PinTypePrefab
        {
            public PinType Type;
            public UIPin Pin;
        }
    }
}
