/*
 * Show sets the alert's text, colour and icon, stops any running fade and lifetime timer, and
 * makes the alert fully opaque. Unless the alert is permanent, Show then schedules Hide after
 * _lifeTime seconds. Both Hide paths kill the timer and the fade again, so a timer or fade left
 * from an earlier Show never acts on the new message. The parameterless Hide deactivates the
 * object before it raises OnReplaceElement.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace
{
    /// <summary>
    /// One alert line of the HUD: its text in the alert's colour, an icon and a mask behind it. An alert that
    /// is not permanent hides itself after its lifetime; hiding fades it out, then OnReplaceElement runs.
    /// </summary>
    public class UIAlert : MonoBehaviour
    {
        [SerializeField] private Text _text;
        [SerializeField] private Image _icon;
        [SerializeField] private GameObject _mask;
        [SerializeField] private CanvasGroup _canvasGroup;
        [SerializeField] private float _lifeTime = 3f;

        private Tween _timer;

        public Action OnReplaceElement;

        public AlertTypes Type { get; private set; }

        public string Text => _text.text;

        public bool MaskActive
        {
            get => _mask.activeSelf;
            set => _mask.SetActive(value);
        }

        public void Show(AlertParameters.Color color, string message, string icon, AlertTypes type, bool isPermanent)
        {
            Type = type;
            _text.text = message;
            _text.color = ToColor(color);
            // A null or empty icon name clears the sprite. A name that Resources cannot load also
            // gives null, and in both cases the icon object is then hidden.
            _icon.sprite = string.IsNullOrEmpty(icon) ? null : Resources.Load<Sprite>(icon);
            _icon.gameObject.SetActive(_icon.sprite != null);
            // Stops a fade still running from an earlier Hide, whose completion would otherwise
            // deactivate the reused alert.
            _canvasGroup.DOKill();
            _canvasGroup.alpha = 1f;
            _timer?.Kill();
            // A permanent alert gets no timer and stays until Hide is called.
            _timer = isPermanent ? null : DOVirtual.DelayedCall(_lifeTime, Hide);
        }

        public void Hide() => Hide(false, () =>
        {
            gameObject.SetActive(false);
            OnReplaceElement?.Invoke();
        });

        public void Hide(bool instantly, Action onHidden)
        {
            // Killing the timer here means an early Hide cannot be followed by a second one when
            // the lifetime runs out.
            _timer?.Kill();
            _canvasGroup.DOKill();
            // The instant path sets alpha to 0 and calls onHidden within this call.
            if (instantly)
            {
                _canvasGroup.alpha = 0f;
                onHidden?.Invoke();
                return;
            }
            // onHidden runs only when the 0.3-second fade completes, and not at all if a later
            // Show or Hide kills the fade first.
            _canvasGroup.DOFade(0f, 0.3f).OnComplete(() => onHidden?.Invoke());
        }

        private static Color ToColor(AlertParameters.Color color)
        {
            switch (color)
            {
                case AlertParameters.Color.Red: return Color.red;
                case AlertParameters.Color.Green: return Color.green;
                // Orange is built as RGB (1, 0.5, 0); any colour not listed falls back to white.
                case AlertParameters.Color.Orange: return new Color(1f, 0.5f, 0f);
                default: return Color.white;
            }
        }
    }
}
