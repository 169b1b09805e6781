using System.Linq;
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
        public override CompassIconType Type => CompassIconType.Location;

        public override void Show(CompassObject obj)
        {
            base.Show(obj);
            var location = _placeChecker.GetAll().Find(x => x.Transform == obj.Transform);
            _currentSize = GetTarget(obj.Transform.position, location == null ? Vector3.zero : location.Size / 2f);
            _icon.transform.localScale = Vector3.one * _currentSize;
        }
        
        /// <summary>
        /// Target value for the icon from a position and a correction: the size, in parts of the
        /// full size, that the settings give for the distance to the place's edge (the
        /// correction, half the place's size, taken off the distance to its centre).
        /// </summary>
        private float GetTarget(Vector3 position, Vector3 correction)
        {
            var distance = Mathf.Max(0f, Vector3.Distance(_movement.transform.position, position) - correction.magnitude);
            var size = 1f;
            foreach (var settings in _extraSettings.LocationIconSettings.OrderBy(x => x.DistanceFrom))
            {
                if (distance >= settings.DistanceFrom)
                    size = settings.PercentView / 100f;
            }

            return size;
        }
    }
}
