/*
 * The compass strip panel: Place parents the icons. The width is read once.
 */
using Acme.Gui.Abstractions;
using UnityEngine;

namespace DefaultNamespace.Compass.Panel
{
    [RequireComponent(typeof(RectTransform))]
    public class CompassPanelView : AbstractPanel
    {
        public Transform Place;
        private float _size;

        private void Awake()
        {
            // Later changes to sizeDelta are not picked up. GetMySize returns 0 until Awake has
            // run.
            _size = GetComponent<RectTransform>().sizeDelta.x;
        }

        public float GetMySize()
        {
            return _size;
        }
    }
}
