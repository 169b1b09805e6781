using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Widgets
{
    /// <summary>
    /// A quest button of the HUD: shows its quest's icon, is in use while active, reports a click
    /// to its listener, and is lit (highlighted) or dimmed (shaded).
    /// </summary>
    public class UIQuestButton : MonoBehaviour
    {
        private const float ShadedAlpha = 0.5f;

        [SerializeField] private Image _icon;
        [SerializeField] private UISimpleButton _button;
        [SerializeField] private CanvasGroup _group;

        public string Uid { get; private set; }

        public void Initialize(string uid, Sprite icon)
        {
            Uid = uid;
            _icon.sprite = icon;
            gameObject.SetActive(true);
        }

        public void Listen(Action onClick)
        {
            _button.Listen(onClick);
        }

        public void Unlisten()
        {
            _button.Unlisten();
        }

        /// <summary>
        /// Lights the button; given seconds, it is shaded again after them.
        /// </summary>
        public void Highlight(float seconds = 0f)
        {
            CancelInvoke(nameof(Shade));
            _group.alpha = 1f;
            if (seconds > 0f)
                Invoke(nameof(Shade), seconds);
        }

        public void Shade()
        {
            CancelInvoke(nameof(Shade));
            _group.alpha = ShadedAlpha;
        }
    }
}
