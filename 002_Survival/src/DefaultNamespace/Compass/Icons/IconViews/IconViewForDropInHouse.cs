using System.Collections.Generic;
using Compass.Icons.ObjectsSources;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.Compass.Icons.IconViews
{
    /// <summary>
    /// Icon for loot inside a house, with a counter instead of a distance.
    /// </summary>
    public class IconViewForDropInHouse : AbstractCompassIconView
    {
        public override CompassIconType Type { get; }
        
        [SerializeField]
        private Text _counter;

        public override void Show(CompassObject obj)
        {
        }

        private void ShowCounter(CompassObjectForDropInHouse obj)
        {
        }
        
        /// <summary>
        /// Count shown in _counter for the house's drop list.
        /// </summary>
        private int GetClosedDrop(List<ObjectSourceForDropInHouse.DropInHouse> objDropInHouse)
        {
            return default;
        }
    }
}
