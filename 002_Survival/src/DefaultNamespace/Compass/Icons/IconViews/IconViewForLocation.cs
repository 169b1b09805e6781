using Survival.Views;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace.Compass.Icons.IconViews
{
    /// <summary>
    /// Place icon; size and look come from movement, settings and the place checker.
    /// </summary>
    public class IconViewForLocation : AbstractCompassIconView
    {
        [SerializeField]
        private Image _icon;
        [Inject]
        private Movement _movement;
        [Inject]
        private ExtraSettings _extraSettings;
        [Inject]
        private PlaceChecker _placeChecker;

        private float _currentSize;
        public override CompassIconType Type { get; }

        public override void Show(CompassObject obj)
        {
        }
        
        /// <summary>
        /// Target value for the icon from a position and a correction.
        /// </summary>
        private float GetTarget(Vector3 position, Vector3 correction)
        {
            return default;
        }
    }
}
