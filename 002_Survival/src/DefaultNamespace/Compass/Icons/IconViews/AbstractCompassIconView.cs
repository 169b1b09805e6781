using UnityEngine;

namespace DefaultNamespace.Compass.Icons.IconViews
{
    /// <summary>
    /// Base view for a compass icon; Type picks the prefab.
    /// </summary>
    public abstract class AbstractCompassIconView : MonoBehaviour
    {
        public abstract CompassIconType Type { get; }
        [SerializeField]
        protected CanvasGroup _canvasGroup;
        private RectTransform _rectTransform;
        
        public virtual void Show(CompassObject obj)
        {
        }

        /// <summary>
        /// Transparency set from the angle, through _canvasGroup.
        /// </summary>
        private void SetTransparency(float angle)
        {
        }
        
        public float GetSize()
        {
            return default;
        }
        
        /// <summary>
        /// Places the icon at a given offset along the strip.
        /// </summary>
        public void SetPosition(float position)
        {
        }
    }
}
