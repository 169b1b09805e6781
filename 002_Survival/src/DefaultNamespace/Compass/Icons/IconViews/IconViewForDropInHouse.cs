using System.Collections.Generic;
using System.Linq;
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
        public override CompassIconType Type => CompassIconType.DropInHouse;
        
        [SerializeField]
        private Text _counter;

        /// <summary>
        /// Points at the nearest drop of another floor, or counts the drops of this floor; with
        /// neither, the icon is off.
        /// </summary>
        public override void Show(CompassObject obj)
        {
            var drop = (CompassObjectForDropInHouse)obj;
            gameObject.SetActive(drop.Transform != null || drop.IsOnMyFloor);
            base.Show(obj);
            ShowCounter(drop);
        }

        private void ShowCounter(CompassObjectForDropInHouse obj)
        {
            _counter.gameObject.SetActive(obj.IsOnMyFloor);
            _counter.text = GetClosedDrop(obj.DropInHouse).ToString();
        }
        
        /// <summary>
        /// Count shown in _counter for the house's drop list: the containers not opened yet.
        /// </summary>
        private int GetClosedDrop(List<ObjectSourceForDropInHouse.DropInHouse> objDropInHouse)
        {
            return objDropInHouse.Count(x => !x.Container.IsAlreadyOpen);
        }
    }
}
