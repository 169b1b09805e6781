using System;
using Acme.Localization.Components;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Survival.Widgets.UI.Button
{
    /// <summary>
    /// The game's plain button. A press shrinks it a little and a release brings it back; a click
    /// runs the listener set with Listen or OnClick, then onClick and PointerClick. A button that
    /// is not interactable or is blocked ignores clicks.
    /// </summary>
    public class UISimpleButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        public enum State
        {
            Normal,
            Blocked
        }

        private const float PressedScale = 0.9f;
        private const float ScaleSpeed = 10f;

        public bool interactable = true;
        public bool DisableSound;
        /// <summary>
        /// Shows the button greyed, pressed down; it still takes clicks.
        /// </summary>
        public bool Down;

        public Action onClick;
        public Action PointerClick;
        public UnityEvent onPointerUp = new UnityEvent();
        public Action onUp;

        protected int _highlightCounter;
        protected bool _onScale;
        protected bool _highlightState;
        protected Vector3 _targetScale = Vector3.one;

        private Action _click;
        private bool _blocked;
        private int _costType;

        public virtual void Listen(Action click)
        {
            _click = click;
        }

        /// <summary>
        /// Sets the listener; a click plays the given sound first unless the button's sound is
        /// disabled.
        /// </summary>
        public void Listen(Action sound, Action click)
        {
            Listen(() =>
            {
                if (!DisableSound)
                    sound?.Invoke();
                click?.Invoke();
            });
        }

        public virtual void Unlisten()
        {
            _click = null;
        }

        /// <summary>
        /// Adds a listener beside the one already set.
        /// </summary>
        public void AddClick(Action click) => _click += click;

        /// <summary>
        /// Sets the listener; disposing the result takes it off again.
        /// </summary>
        public IDisposable OnClick(Action click)
        {
            Listen(click);
            return new Subscription(this, click);
        }

        /// <summary>
        /// Clicks the button from code.
        /// </summary>
        public void OnClick()
        {
            Click();
        }

        /// <summary>
        /// Lets the button take clicks or not.
        /// </summary>
        public void Interactable(bool value) => interactable = value;

        /// <summary>
        /// Takes the listener off, as when the window holding the button closes.
        /// </summary>
        public void Close() => Unlisten();

        /// <summary>
        /// Drops every listener.
        /// </summary>
        public void RemoveAll()
        {
            Unlisten();
            onClick = null;
            PointerClick = null;
        }

        public void Clear() => RemoveAll();

        public void RemoveAllListeners() => RemoveAll();

        /// <summary>
        /// Adds a listener beside those already set; RemoveAllListeners takes them off.
        /// </summary>
        public void AddListenerHandler(Action click) => AddClick(click);

        /// <summary>
        /// Shows the text of that localization key on the button's label (added when missing).
        /// </summary>
        public void SetText(string key) =>
            (GetComponentInChildren<TextLocalization>(true) ?? gameObject.AddComponent<TextLocalization>()).Key = key;

        public void ForgetAll() => RemoveAll();

        /// <summary>
        /// Adds a listener beside those already set; UnregisterOnClick takes them off.
        /// </summary>
        public void RegisterOnClick(Action click) => AddClick(click);

        public void UnregisterOnClick() => Unlisten();

        /// <summary>
        /// The UI button on the same object (added when missing).
        /// </summary>
        public UnityEngine.UI.Button Button => GetComponent<UnityEngine.UI.Button>() ?? gameObject.AddComponent<UnityEngine.UI.Button>();

        /// <summary>
        /// The canvas on the same object (added when missing), whose sorting order lifts the button.
        /// </summary>
        public Canvas Canvas => GetComponent<Canvas>() ?? gameObject.AddComponent<Canvas>();

        public virtual void SetBlocked(bool state)
        {
            _blocked = state;
        }

        /// <summary>
        /// Whether the button is blocked and ignores clicks.
        /// </summary>
        public bool IsBlock
        {
            get => _blocked;
            set => SetBlocked(value);
        }

        public void SetVisual(State state)
        {
            SetBlocked(state == State.Blocked);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (!interactable || _blocked)
                return;
            _onScale = true;
            _targetScale = Vector3.one * PressedScale;
            PointerDown?.Invoke();
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            _onScale = true;
            _targetScale = Vector3.one;
            if (!interactable || _blocked)
                return;
            onPointerUp.Invoke();
            onUp?.Invoke();
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            Click();
        }

        protected virtual void Click()
        {
            if (!interactable || _blocked)
                return;
            _click?.Invoke();
            onClick?.Invoke();
            PointerClick?.Invoke();
        }

        private void Update()
        {
            if (!_onScale)
                return;
            transform.localScale = Vector3.Lerp(transform.localScale, _targetScale, Time.deltaTime * ScaleSpeed);
            if ((transform.localScale - _targetScale).sqrMagnitude < 0.0001f)
            {
                transform.localScale = _targetScale;
                _onScale = false;
            }
        }

        /// <summary>
        /// Shows the button's object.
        /// </summary>
        public void Show() => gameObject.SetActive(true);

        /// <summary>
        /// Fired when the button is pressed down (if it takes clicks).
        /// </summary>
        public Action PointerDown;

        /// <summary>
        /// Lets the button take clicks or not, as Interactable does.
        /// </summary>
        public void SetEnable(bool isEnable) => interactable = isEnable;

        private sealed class Subscription : IDisposable
        {
            private UISimpleButton _button;
            private readonly Action _click;

            public Subscription(UISimpleButton button, Action click)
            {
                _button = button;
                _click = click;
            }

            public void Dispose()
            {
                if (_button != null && _button._click == _click)
                    _button.Unlisten();
                _button = null;
            }
        }

        /// <summary>
        /// Sets the listener and adds its removal to the given unlisten chain.
        /// </summary>
        public void SetAction(Action click, ref Action unlisten)
        {
            Listen(click);
            unlisten += Unlisten;
        }

        /// <summary>
        /// The cost the button stands for: -1 free, 0 a video, 1 the premium currency (as
        /// ButtonWithCost's CostType). A plain button only keeps it.
        /// </summary>
        public void SetType(int type) => _costType = type;

        /// <summary>
        /// Gives the button its normal look.
        /// </summary>
        public void ShowEnabled() => Down = false;

        /// <summary>
        /// Gives the button its greyed, pressed-down look.
        /// </summary>
        public void ShowDisabled() => Down = true;

        /// <summary>
        /// Marks the button highlighted (a tutorial's focus on it) or not.
        /// </summary>
        public void Focus(bool focus) => _highlightState = focus;

        /// <summary>
        /// The button as its click event: AddListener adds a listener beside those already set,
        /// RemoveAllListeners drops them all.
        /// </summary>
        public UISimpleButton jButtonEvent => this;

        public void AddListener(Action click) => AddClick(click);

        /// <summary>
        /// The click listener as an event: += adds one beside those set, = null drops them all.
        /// </summary>
        public Action OnButton { get => _click; set => _click = value; }

        /// <summary>
        /// Sets the listener, handing it the given index on a click.
        /// </summary>
        public void Listen(Action<int> click, int index) => Listen(() => click(index));

        public void Hide() => gameObject.SetActive(false);

        /// <summary>
        /// The localized label of the button (as SetText sets it).
        /// </summary>
        public Acme.Localization.Components.TextLocalization TextComponent =>
            GetComponentInChildren<Acme.Localization.Components.TextLocalization>(true) ?? gameObject.AddComponent<Acme.Localization.Components.TextLocalization>();

        [SerializeField] private UnityEngine.UI.Button _protector;

        /// <summary>
        /// The overlay over the button that takes the taps meant for it.
        /// </summary>
        public UnityEngine.UI.Button Protector => _protector;

        /// <summary>
        /// Shows or hides the button's object.
        /// </summary>
        public void SetVisible(bool visible) => gameObject.SetActive(visible);

        /// <summary>
        /// Lets the button take its clicks again.
        /// </summary>
        public void Listen() => interactable = true;

        /// <summary>
        /// The button's click, to add listeners to.
        /// </summary>
        public UISimpleButton ButtonClicked => this;

        public void SetActive(bool active) => gameObject.SetActive(active);

        /// <summary>
        /// The tint of the button's graphic.
        /// </summary>
        public UnityEngine.Color color
        {
            get => GetComponent<UnityEngine.UI.Graphic>()?.color ?? UnityEngine.Color.white;
            set
            {
                var graphic = GetComponent<UnityEngine.UI.Graphic>();
                if (graphic != null)
                    graphic.color = value;
            }
        }

        /// <summary>
        /// The button's one command: it replaces what the button did.
        /// </summary>
        public void SetCommand(Action command)
        {
            Unlisten();
            Listen(command);
        }

        /// <summary>
        /// The button's label, worded by the caller (the text under the button).
        /// </summary>
        public Func<string> Label
        {
            set => (GetComponentInChildren<UnityEngine.UI.Text>(true) ?? gameObject.AddComponent<UnityEngine.UI.Text>()).text = value();
        }

        /// <summary>
        /// The listener a click runs (the same as Listen sets).
        /// </summary>
        public Action Clicked { get => _click; set => _click = value; }

        /// <summary>
        /// The button's text and its button (its colors); the reward it gives shown on it; its
        /// clicks let through or not; shown or hidden (its hiding animated or not, nothing animates here).
        /// </summary>
        public UnityEngine.UI.Text _text;

        public UnityEngine.UI.Button self => Button;

        public void SetReward(int reward) => _text.text = "+" + reward;

        public void SetEnabled(bool isEnable) => SetEnable(isEnable);

        public void SetVisible(bool visible, bool animated) => SetVisible(visible);

        /// <summary>
        /// What a press runs, handed the button; the cost it shows.
        /// </summary>
        public Action<UISimpleButton> Action
        {
            set => _click = value == null ? null : () => value(this);
        }

        public int Cost { get => _cost; set => SetText((_cost = value).ToString()); }
        private int _cost;

        public void SetInteractable(bool value) => Interactable(value);

        /// <summary>
        /// The button's click, to add listeners to (AddListener) or drop them all (RemoveAllListeners).
        /// </summary>
        public UISimpleButton OnButtonClick => this;

        /// <summary>
        /// Starts or stops the blinking of the button's animator.
        /// </summary>
        public void Blink(bool cond) => GetComponent<Animator>().SetBool("Blink", cond);

        public void Subscribe(Action click) => Listen(click);

        /// <summary>
        /// Its click's sound, its touch's sound, and whether it is animated.
        /// </summary>
        public UISoundType ClickSound;
        public SoundTouchBehaviour SoundBehaviour;
        public bool Animation;
    }
}
