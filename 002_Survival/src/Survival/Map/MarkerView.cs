using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Map
{
    /// <summary>
    /// Clickable map marker that reports its uid when pressed.
    /// </summary>
    public class MarkerView : MonoBehaviour
    {
        [SerializeField] private UIWorldButton _button;
        [SerializeField] private Image _icon;
        [SerializeField] private Animator _animator;
        
        /// <summary>
        /// Read when the button is pressed, not when the listener is added, so a uid set later is
        /// still the one reported.
        /// </summary>
        public string Uid { get; private set; }
        
        public void Listen(Action<string> onButton)
        {
            _button.Listen(() => onButton(Uid));
        }
        
        public void Unlisten()
        {
            _button.Unlisten();
        }
        
        public void SetIcon(Sprite sprite)
        {
            _icon.sprite = sprite;
            // Resizes to the sprite's own pixel size, so icons of different sizes change the
            // marker's bounds.
            _icon.SetNativeSize();
        }
        
        public void Show(bool state)
        {
            gameObject.SetActive(state);
        }
        
        public void Set(ILocation location)
        {
        }

        /// <summary>
        /// Which of several markers hit by one tap takes it: the highest.
        /// </summary>
        public int Priority;

        /// <summary>
        /// A tap that another marker took: the marker's animator hears of it.
        /// </summary>
        public void OnMisclick() => _animator.SetTrigger("Misclick");
    }
}
