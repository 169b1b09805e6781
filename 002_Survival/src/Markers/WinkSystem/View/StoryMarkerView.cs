/*
 * A story popup placed in the world: it switches between a big and a small layout, shows a header,
 * body, image and one button, and keeps facing the same way as the assigned camera. Show pops the
 * content in or out with a DOTween scale. When the on state flips, it uses LeanTween to run a
 * one-shot deactivate callback once the animation time has passed. OnDestroy sets a flag that
 * stops that callback from running later.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace Markers.WinkSystem.View
{
    public class StoryMarkerView : MonoBehaviour
    {
        [SerializeField]
        private GameObject _bigRoot = null;

        [SerializeField]
        private GameObject _smallRoot = null;

        [SerializeField]
        private Text _header = null;

        [SerializeField]
        private Text _body = null;

        [SerializeField]
        private Image _image = null;

        [SerializeField]
        private Survival.Widgets.UI.Button.UISimpleButton _button = null;

        [SerializeField]
        private Text _buttonText = null;

        [SerializeField]
        private CanvasGroup _alpha = null;

        [HideInInspector]
        public string LocalizationKey = null;

        /// <summary>
        /// Shared by show and hide as the scale tween's time and ease.
        /// </summary>
        private float _timeAnimate = 0.4f;
        private Ease _fadeType = Ease.OutBack;

        private bool _isOn = false;

        private Action _onDeactivate;

        public Transform Anchor { get; set; }

        private bool _isDestroy = false;

        public void SetSize(bool isBig)
        {
            // Either root may be missing; only the ones that are set are toggled.
            if (_bigRoot != null)
                _bigRoot.SetActive(isBig);

            if (_smallRoot != null)
                _smallRoot.SetActive(!isBig);
        }
        public void SetButton(string text)
        {
            _buttonText.text = text;
        }

        public void ListenButton(Action click)
        {
            // Clearing first leaves only the latest handler, so calling this again replaces the
            // handler rather than adding one.
            _button.Button.onClick.RemoveAllListeners();
            _button.Button.onClick.AddListener(() => click?.Invoke());
        }

        public void SetText(string header, string body)
        {
            _header.text = header;
            _body.text = body;
        }

        public void SetIcon(Sprite image)
        {
            _image.sprite = image;
        }

        public void SetAlpha(float alpha)
        {
            _alpha.alpha = alpha;
        }


        public float Show(bool on)
        {
            var beforeState = _isOn;
            _isOn = on;

            float animationDuration = 0;
            if (on == true)
            {
                gameObject.SetActive(true);

                // Starting from zero scale each time makes a show always pop in with the OutBack
                // overshoot over 0.4 seconds.
                _alpha.transform.localScale = Vector3.zero;
                _alpha.DOKill();
                _alpha.transform.DOScale(Vector3.one, _timeAnimate).SetEase(_fadeType);
                animationDuration += _timeAnimate;
            }
            else
            {
                _alpha.DOKill();
                _alpha.transform.DOScale(Vector3.zero, _timeAnimate).SetEase(_fadeType);
                animationDuration += _timeAnimate;
            }

            // The deactivate callback runs only when the on/off state changes, after the animation
            // time.
            if(beforeState != on)
            {
                // When the state flips, the return value is in milliseconds (0.4 becomes 400);
                // otherwise it stays in seconds (0.4).
                animationDuration  = animationDuration * 1000;
                // Converted back to seconds for the delay; the callback runs once and is then
                // cleared, so a new one must be set before the next change.
                LeanTween.delayedCall(animationDuration / 1000f, () =>
                {
                    if (IsNullOrDestroyed(_onDeactivate) == false)
                        _onDeactivate?.Invoke();
                    _onDeactivate = null;
                });
            }

            return animationDuration;

        }

        public void SetOnDeactivate(Action action)
        {
            _onDeactivate = action;
        }

        public void OnDestroy()
        {
            _isDestroy = true;
        }

        /// <summary>
        /// True after OnDestroy, for null, or for a Unity object that has been destroyed, which
        /// Unity's == reports as null.
        /// </summary>
        public bool IsNullOrDestroyed(System.Object obj)
        {
            if (_isDestroy == true)
                return true;

            if (ReferenceEquals(obj, null))
                return true;

            if (obj is UnityEngine.Object)
                return (obj as UnityEngine.Object) == null;

            return false;
        }

        /// <summary>
        /// The marker's kind (which sprites it takes), its localization key, its text and button,
        /// and the camera it faces.
        /// </summary>
        public string MarkType;

        public string Key => LocalizationKey;

        public Text Text => _header;

        public UnityEngine.UI.Button Button => _button.Button;

        private Camera _camera;

        public void Initialize(Transform anchor, string key)
        {
            Anchor = anchor;
            LocalizationKey = key;
        }

        public void SetCamera(Camera camera) => _camera = camera;

        /// <summary>
        /// Shows the marker popped in or out.
        /// </summary>
        public void ChangeOn(bool on) => Show(on);

        /// <summary>
        /// The big look while on, the small one while off.
        /// </summary>
        public void ChangeSprite(bool on) => SetSize(on);

        /// <summary>
        /// The content's background for on or off, fully shown only while on.
        /// </summary>
        public void ChangeContent(bool on, Sprite background)
        {
            _background.sprite = background;
            // Off draws the whole canvas group at 0.5 alpha.
            SetAlpha(on ? 1f : 0.5f);
        }

        public void ChangeSpriteContent(Sprite sprite) => SetIcon(sprite);

        [SerializeField]
        private Image _background = null;

        private void LateUpdate()
        {
            // Copying the camera's forward keeps the marker parallel to the view rather than
            // turned toward the camera's position.
            if (_camera != null)
                transform.forward = _camera.transform.forward;
        }
    }
}
