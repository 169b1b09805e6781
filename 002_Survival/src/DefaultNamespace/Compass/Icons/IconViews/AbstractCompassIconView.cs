/*
 * Base view for one icon on the compass strip. Show sets the icon's transparency from the object's
 * angle, and SetPosition moves the icon along the strip's x axis.
 */
using UnityEngine;

namespace DefaultNamespace.Compass.Icons.IconViews
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class AbstractCompassIconView : MonoBehaviour
    {
        public abstract CompassIconType Type { get; }
        [SerializeField]
        protected CanvasGroup _canvasGroup;
        private RectTransform _rectTransform;
        
        public virtual void Show(CompassObject obj)
        {
            SetTransparency(obj.MyAngle);
        }

        /// <summary>
        /// Transparency set from the angle, through _canvasGroup: opaque ahead, fading out towards
        /// the sides.
        /// </summary>
        private void SetTransparency(float angle)
        {
            // At |angle| 45 or less the alpha is 1, at 67.5 it is 0.5, and at 90 or more it is 0.
            _canvasGroup.alpha = 1f - Mathf.InverseLerp(45f, 90f, Mathf.Abs(angle));
        }
        
        public float GetSize()
        {
            // The RectTransform is fetched lazily on first use and cached.
            _rectTransform ??= GetComponent<RectTransform>();
            return _rectTransform.sizeDelta.x;
        }
        
        public void SetPosition(float position)
        {
            _rectTransform ??= GetComponent<RectTransform>();
            // Only x moves, and the y set in the prefab is kept.
            _rectTransform.anchoredPosition = new Vector2(position, _rectTransform.anchoredPosition.y);
        }
    }
}
