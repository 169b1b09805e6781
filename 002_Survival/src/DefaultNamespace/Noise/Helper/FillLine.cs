/*
 * Sizes a UI bar's width as a fraction of its grandparent's width, leaving its height unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.Noise.Helper
{
    public partial class FillLine : MonoBehaviour
    {
        private float _max;
        private RectTransform _rect;
        
        private void Awake()
        {
            // Measured once in Awake; with a 200-wide grandparent, Set(0.25f) gives width 50.
            _max = (transform.parent.parent as RectTransform).rect.width;
            _rect = transform as RectTransform;
        }

        /// <summary>
        /// Amount is used as given, so values above 1 widen the bar past the grandparent.
        /// </summary>
        public void Set(float amount)
        {
            _rect.sizeDelta = new Vector2(_max * amount, _rect.sizeDelta.y);
        }
    }
}
