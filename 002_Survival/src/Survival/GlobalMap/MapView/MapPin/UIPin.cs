/*
 * One map pin's view: Move shows the pin and places it, Blocked hides it, Rotate sets its z angle,
 * and both Listen overloads forward a click action to its button.
 */
using System;
using Survival.GlobalMap.MapView.MapPin.Data;
using UnityEngine;

namespace Survival.GlobalMap.MapView.MapPin
{
    public class UIPin : MonoBehaviour
    {
        [SerializeField] private GameObject _background;
        [SerializeField] private UnityEngine.UI.Image _icon;
        [SerializeField] private Survival.Widgets.UI.Button.UISimpleButton _uiSimpleButton;
        
        public void Listen(Action onClick)
        {
            _uiSimpleButton.Listen(onClick);
        }

        /// <summary>
        /// A pin whose target can't be shown on the screen's edge is hidden.
        /// </summary>
        public void Blocked()
        {
            SetView(false);
        }
        
        public void Move(Vector3 position)
        {
            SetView(true);
            transform.position = position;
        }
        
        public void Rotate(float angle)
        {
            transform.localEulerAngles = new Vector3(0f, 0f, angle);
        }

        public void SetView(bool on)
        {
            // Only the background is toggled; the pin's own GameObject stays active, so Move and
            // Rotate still apply while hidden.
            _background.SetActive(on);
        }

        public void SetIcon(Sprite icon)
        {
            _icon.sprite = icon;
        }

        public void Init(PinUIData ui, PinData data)
        {
            // Initial visibility comes from data.InScene.
            SetView(data.InScene);
        }

        public void Listen(PinUIData ui, PinData data)
        {
            Listen(data.OnClick);
        }
    }
}
