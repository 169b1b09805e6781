/*
 * Holds a progress value for a bar whose CanvasGroup container starts fully transparent; Set only
 * stores the value and changes nothing on screen.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets.UI
{
    public class UIProgressBarHideable : MonoBehaviour
    {
        [SerializeField, Header("Нужен только для прозрачности")] 
        private CanvasGroup _container;
        [SerializeField] private Image _bar;

        private float _value;

        private void Start()
        {
            _container.alpha = 0;
        }

        public void Set(float value)
        {
            _value = value;
        }
    }
}
