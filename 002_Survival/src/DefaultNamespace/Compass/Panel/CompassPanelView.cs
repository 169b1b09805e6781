using Acme.Gui.Abstractions;
using UnityEngine;

namespace DefaultNamespace.Compass.Panel
{
    public class CompassPanelView : AbstractPanel
    {
        public Transform Place;
        private float _size;

        private void Awake()
        {
        }

        /// <summary>
        /// Strip size, used to place icons along it.
        /// </summary>
        public float GetMySize()
        {
            return default;
        }
    }
}
