/*
 * An icon that also shows how far the player is from the object, using the injected Movement.
 */
using Survival.Views;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace.Compass.Icons.IconViews
{
    public abstract class CompassIconViewWithDistance : AbstractCompassIconView
    {
        [SerializeField]
        private Text _distanceText;
        [Inject]
        protected Movement _movement;

        public override void Show(CompassObject obj)
        {
            base.Show(obj);
            SetDistance(obj);
        }

        /// <summary>
        /// Writes the distance into _distanceText, in whole metres.
        /// </summary>
        protected void SetDistance(CompassObject obj)
        {
            // This is the full 3D distance, height included, unlike the flattened angle. For
            // example, 12.4 shows as "12m".
            var distance = Vector3.Distance(_movement.transform.position, obj.Transform.position);
            _distanceText.text = Mathf.RoundToInt(distance) + "m";
        }
    }
}
