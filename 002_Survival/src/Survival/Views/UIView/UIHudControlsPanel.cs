/*
 * Drives the in-game HUD. Owners call Listen once with their callbacks to wire the buttons,
 * touchpad and stick, push state in through setters such as SetAction, SetPower, StartReload and
 * ShowEnemyDamage, and call Unlisten to detach. The panel also follows the screen state event it
 * subscribes to in Start, opening PauseManager for any state but Game and calling Close on Game.
 * SetAction, SetBlink, ActivateActionButton and PressActionButton all index into the same action
 * button array. SetPower is gated by the flag that SetPlayerOutRaft sets.
 */
using System;
using Zenject;
using UnityEngine;
using UnityEngine.UI;
using Acme.Joys;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Survival.Widgets;
using Survival.Signals;
using Survival.Windows;
using Survival.Widgets.UI.Button;
using Survival.Widgets.UI.Controll;
using Acme.Interfaces;
using Survival.Views.PrimitiveView;
using Survival.Views.PrimitiveView.Models;
using InteractableInterface.StandartView;
using UnityEngine.EventSystems;

namespace Survival.Views.UIView
{
    public class UIHudControlsPanel : AbstractPanel
    {
        [Header("Buttons panel")]
        [SerializeField] private UISimpleButton _questButton;
        [SerializeField] private UISimpleButton _settingsButton;
        [SerializeField] private UISimpleButton _photoButton;
        [SerializeField] private UISimpleButton _jumpButton;
        [SerializeField] private UISimpleButton _backpackButton;
        [SerializeField] private UISimpleButton _craftingButton;
        [SerializeField] private UIControlButton[] _actionButtons;
        [SerializeField] private UISimpleButton _replaceButton;

        [Header("Joystick panel"), SerializeField]
        private GameObject _joystickLook;
        [SerializeField] private GameObject _joystickMove;

        [SerializeField] private Widgets.UI.UIProgressBarHideable _power;
        [SerializeField] private Transform _aim;
        [SerializeField] private Widgets.UI.UIRoundProgressBar[] _reloads;

        [SerializeField] private SplashView _itemAdd;

        [Header("Damage")]
        [SerializeField] private Text _damageText;
        [SerializeField] private Animator _damageAnimator;

        /// <summary>
        /// Holds the last state OnScreenStateChange received, so it can tell a move from None into
        /// Game.
        /// </summary>
        private ScreenState _opened;
        private Action _exitGame;

        [Inject] private WindowsController _windows;
        [Inject] private OpenWindow _openWindow;
        public UITouchpad LookTouchpad { get; private set; }
        public UIStick MoveTouchpad { get; private set; }

        /// <summary>
        /// While true, SetPower drops updates and the power bar stays hidden.
        /// </summary>
        bool _isPlayerOutRaft = false;
        InteractableComponent[] _interactables;

        private void Start()
        {
            _openWindow.EventOnScreenStateChange.AddListener(OnScreenStateChange);
        }

        private void Awake()
        {
            // Reload rings start hidden until StartReload shows them, and the damage text starts
            // at 0 until ShowEnemyDamage writes an amount.
            for (var i = 0; i < _reloads.Length; i++)
            {
                _reloads[i].gameObject.SetActive(false);
            }

            _damageText.text = "0";
        }

        public void StartReload(
            float delay)
        {
            // Every reload ring is shown and given the same delay, so all of them run together.
            for (var i = 0; i < _reloads.Length; i++)
            {
                _reloads[i].gameObject.SetActive(true);
                _reloads[i].SetTime(delay);
            }
        }

        public void Listen(
            JoysPlayer player,
            Action onPause,
            Action onPhoto,
            Action onBackpack,
            Action onCrafting,
            Action<int, bool, PointerEventData> onPress,
            Action onReplace,
            Action onExitGame,
            Action onJump,
            Action onQuest)
        {
            _exitGame = onExitGame;
            _questButton.Listen(() => onQuest());
            _settingsButton.Listen(() => onPause());
            // The photo button hides itself before running onPhoto, so VisiblePhotoButton or
            // ShowAroundButtons must show it again.
            _photoButton.Listen(() => { _photoButton.gameObject.SetActive(false); onPhoto(); });
            _backpackButton.Listen(() => { onBackpack(); });
            _craftingButton.Listen(() => { onCrafting(); });
            _jumpButton.Listen(() => { onJump(); });

            for (var i = 0; i < _actionButtons.Length; i++)
            {
                // j copies i because a for loop shares one variable among all its lambdas; without
                // the copy every button would report _actionButtons.Length. Taps pass false and a
                // default PointerEventData.
                var j = i;
                _actionButtons[i].Listen(() => { onPress(j, false, default(PointerEventData)); });
            }

            // Both the replace button's Button and its Protector call onReplace, so a click on
            // either one triggers the replace.
            _replaceButton.Button.onClick.AddListener(
            delegate
            {
                onReplace();
            });

            _replaceButton.Protector.onClick.AddListener(
            delegate
            {
                onReplace();
            });

            // The look and move controls are taken from the joystick objects and kept in the
            // public properties before the player is handed to them.
            LookTouchpad = _joystickLook.GetComponent<UITouchpad>();
            MoveTouchpad = _joystickMove.GetComponent<UIStick>();
            LookTouchpad.Listen(player);
            MoveTouchpad.Listen(player);
        }

        public override void Unlisten()
        {
            _questButton.Unlisten();
            _settingsButton.Unlisten();
            _photoButton.Unlisten();
            _backpackButton.Unlisten();
            _craftingButton.Unlisten();
            _jumpButton.Unlisten();

            for (var i = 0; i < _actionButtons.Length; i++)
            {
                _actionButtons[i].Unlisten();
            }

            // RemoveAllListeners drops every runtime listener on both, not only the ones Listen
            // added.
            _replaceButton.Button.onClick.RemoveAllListeners();
            _replaceButton.Protector.onClick.RemoveAllListeners();

            // The joysticks are detached through their IJoypad component, and UnlistenIJoypad
            // skips any object that has none.
            UnlistenIJoypad(_joystickLook);
            UnlistenIJoypad(_joystickMove);
        }

        public void VisiblePhotoButton(bool show)
        {
            _photoButton.gameObject.SetActive(show);
        }

        public void SetBlockForButtons(bool craft, bool map, bool backpack = false)
        {
            _craftingButton.SetBlocked(craft);
            _backpackButton.SetBlocked(backpack);
        }

        private void UnlistenIJoypad(GameObject joystick)
        {
            var ijoy = joystick.GetComponent<IJoypad>();

            if (ijoy == null)
            {
                return;
            }

            ijoy.Unlisten();
        }

        public void SetPower(float amount)
        {
            // While the player is out of the raft the bar keeps its last value, until SetPower
            // runs again after SetPlayerOutRaft(false).
            if (!_isPlayerOutRaft)
            {
                _power.Set(amount);
            }
        }

        public void SetAction(
            int index,
            string icon,
            bool use = false,
            float durability = 0.0f)
        {
            // Icon and durability are set even when use is false, which leaves the slot hidden, as
            // the default does.
            _actionButtons[index].Set(icon, durability);
            _actionButtons[index].gameObject.SetActive(use);
        }

        public int GetAmountActionButtons()
        {
            return _actionButtons.Length;
        }

        public void OnScreenStateChange(ScreenState obj)
        {
            // Trace: from None to Game this opens PauseManager and then reaches Close below in the
            // same call. From any state to a non-Game state PauseManager opens. From any state to
            // Game, Close runs.
            if (_opened == ScreenState.None && obj == ScreenState.Game)
            {
                _windows.Open<PauseManager>();
            }

            if (obj == ScreenState.Game)
            {
                _windows.Close();
            }
            else
            {
                _windows.Open<PauseManager>();
            }

            _opened = obj;
        }

        public void ShowItemGet(
            ItemAdd item)
        {
            _itemAdd.ShowItemGet(item);
        }

        public void SetBlink(
            int index,
            bool cond)
        {
            // Only the slot at index blinks, and only when cond is true. With cond false, or an
            // index outside the array, every slot stops blinking.
            for (var i = 0; i < _actionButtons.Length; i++)
            {
                if (i == index && cond)
                {
                    _actionButtons[i].Blink(true);
                    continue;
                }

                _actionButtons[i].Blink(false);
            }
        }

        public void ActivateActionButton(
            int index)
        {
            // Clamping keeps index inside the array: with four buttons, 7 becomes 3 and -2 becomes
            // 0. Every slot stops blinking first, so only the chosen one stays lit.
            index = Mathf.Clamp(index, 0, _actionButtons.Length - 1);
            Unhighlight();

            _actionButtons[index].Blink(true);

            void Unhighlight()
            {
                for (var i = 0; i < _actionButtons.Length; i++)
                {
                    _actionButtons[i].Blink(false);
                }
            }
        }

        private void LateUpdate()
        {
        }

        public void ShowActionButtons(bool cond)
        {
            foreach (var entry in _actionButtons)
            {
                entry.gameObject.SetActive(cond);
            }

            // The aim is shown and hidden together with the action buttons.
            _aim.gameObject.SetActive(cond);
        }

        public void ShowAroundButtons(bool cond)
        {
            _photoButton.gameObject.SetActive(cond);
            _jumpButton.gameObject.SetActive(cond);
            _backpackButton.gameObject.SetActive(cond);
            _craftingButton.gameObject.SetActive(cond);
            _questButton.gameObject.SetActive(cond);
        }

        public void PressActionButton(int index)
        {
            // Triggers the slot from code instead of from a touch. The index is not clamped here,
            // unlike in ActivateActionButton.
            _actionButtons[index].OnClick();
        }

        public void SetInteractable(string uid)
        {
            // A uid the scenario does not hold leaves the aim basis unchanged.
            if (!ServiceProvider.Scenario.Contains(uid))
            {
                return;
            }

            ServiceProvider.Aim.SetBasis(
                ServiceProvider.GetInteractableBy(uid)
                               .AimBasis);
        }

        public void SelectCraftButton(bool select)
        {
            _craftingButton.Focus(select);
        }

        public void ShowEnemyDamage(int amount)
        {
            _damageText.text = amount.ToString();

            // The new amount is written before the Appear state plays, so the animation shows the
            // current value.
            _damageAnimator.Play("Appear");
        }

        public void ShowReplaceButton()
        {
            _replaceButton.gameObject.SetActive(true);
        }

        public void SetPlayerOutRaft(bool outRaft)
        {
            _isPlayerOutRaft = outRaft;
            // The same flag gates SetPower, so the hidden bar also stops taking updates.
            _power.gameObject.SetActive(!outRaft);
        }

        /// <summary>
        /// The map's button (markers off the scene show while it is on).
        /// </summary>
        [SerializeField] private UISimpleButton _map;

        public UISimpleButton Map => _map;

        /// <summary>
        /// The action buttons by slot, the special items' buttons, the crosshair, the dublon chest and the
        /// shark's warning; CurrentID is the finger that holds a button.
        /// </summary>
        [SerializeField] private UIControlButton _activeButton;
        [SerializeField] private UIControlButton _firstButton;
        [SerializeField] private UIControlButton _firstButton2;
        [SerializeField] private GameObject _firstButtonPointer;
        [SerializeField] private UICrossHair _crossHair;
        [SerializeField] private UIHudChestPanel _chestPanel;
        [SerializeField] private GameObject _sharkMessage;

        public UIControlButton[] ButtonsArray => _actionButtons;
        public UIControlButton ActiveButton => _activeButton;
        public UIControlButton FirstButton => _firstButton;
        public UIControlButton FirstButton2 => _firstButton2;
        public GameObject FirstButtonPointer => _firstButtonPointer;
        /// <summary>
        /// Each read builds a new Lazy around the serialized field, so no wrapper is shared between
        /// reads; the same holds for ChestPanel.
        /// </summary>
        public Lazy<UICrossHair> CrossHairController => new Lazy<UICrossHair>(() => _crossHair);
        public Lazy<UIHudChestPanel> ChestPanel => new Lazy<UIHudChestPanel>(() => _chestPanel);
        public GameObject SharkMessage => _sharkMessage;
        public int CurrentID { get; set; }

        /// <summary>
        /// The fuel a dublon chest gave, shown flying up from the HUD's chest.
        /// </summary>
        public int Fuel { get; private set; }

        /// <summary>
        /// Fuel accumulates across calls: adding 5 and then 3 leaves Fuel at 8, and each call
        /// floats its own text, +5 then +3.
        /// </summary>
        public void AddFuel(int amount)
        {
            Fuel += amount;
            _chestPanel.ShowFlying($"+{amount}");
        }
    }
}
