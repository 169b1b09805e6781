using System;
using Containers;
using Save;
using Observer.Models;
using Setting.Models;
using Survival.Controllers;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// The HUD controls' other half: the belt's activities are laid on the action buttons, a button
    /// pressed and released runs the activity of its slot, and the buttons follow the screen and the
    /// dublon chest's timer.
    /// </summary>
    public partial class HudControlsManager
    {
        private readonly GameSettings Setting;
        private Action _onTimer;

        /// <summary>
        /// The lost constructor: the save, the observables, the activities laid on the view's buttons and the
        /// view's controls handed the HUD's handlers.
        /// </summary>
        [Inject]
        private void Construct(SaveGameManager saveGame)
        {
            _saveGame = saveGame;
            _observableScreenState = new Observable<ScreenState>(false);
            _observableIsUseActivity = new Observable<bool>(false);
            for (var i = 0; i < _view.ButtonsArray.Length; i++)
                _view.ButtonsArray[i].Input = i;
            _activityController.Init(StoragesUtility.Cells.Length, _belt);
            _activityController.Activate(true);
            // The belt's container tells its changes by OnChanged, not through its storage's listeners.
            ((Containers.Controllers.AbstractContainer)_belt).OnChanged += OnBeltChanged;
            // The view's own buttons and sticks call the HUD's handlers; leaving replace mode shows the special buttons again.
            _view.Listen(_player, OnPause, OnPhoto, OnBackpack, OnCrafting, OnPress, OnReplace, OnExitGame, OnJump, OnQuest);
            _replaceSignals.ResetReplace.AddListener(OnResetReplace);
        }

        /// <summary>
        /// The action buttons show while no window is open; the screen's state is remembered for Listen.
        /// </summary>
        private void OnScreenChanged(ScreenState state)
        {
            _opened = state;
            _view.ShowActionButtons(state == ScreenState.None);
            _view.ShowAroundButtons(state == ScreenState.None);
            if (state == ScreenState.None)
                UpdateActionButtons();
        }

        private void OnBeltChanged()
        {
            _activityController.Refresh();
            UpdateActionButtons();
        }

        /// <summary>
        /// The four buttons show while no window is open, each with its slot's activity: its icon (none gives the
        /// button's own) and its durability; an empty slot's button does nothing.
        /// </summary>
        private void UpdateActionButtons()
        {
            var icons = _activityController.GetActiveIcons();
            for (var i = 0; i < icons.Length && i < _view.ButtonsArray.Length; i++)
                _view.SetAction(i, icons[i], _opened == ScreenState.None, _activityController.GetDurability(i));
        }

        private int _held = -1;

        /// <summary>
        /// A slot's button held down lights it; let go, it runs the slot's activity once (a release of a button
        /// not held, as the click that ends a tap, does nothing).
        /// </summary>
        private void PressDown(int slot)
        {
            _held = slot;
            _view.ActivateActionButton(slot);
        }

        private void PressUp(int slot)
        {
            if (_held != slot)
                return;
            _held = -1;
            _activityController.PressButton(slot);
            UpdateActionButtons();
        }

        private void PressUp(InputSources input)
        {
            if (input == InputSources.Jump)
                _movement.Jump();
        }

        /// <summary>
        /// The dublon chest's timer: onComplete runs once the delay (seconds) is over.
        /// </summary>
        private void UpdateTimer(float delay, Action onComplete)
        {
            _dublonTimeOut = DateTime.UtcNow.AddSeconds(delay);
            _onTimer = onComplete;
        }

        private void DublonTimeComplete()
        {
            _dublonActive = false;
            _countDublon = 0;
            _onTimer = null;
        }

        private void ShowDublonFlying(string text) => _view.ChestPanel.Value.ShowFlying(text);

        private Sprite WrapItemIcon(string item) => item == null ? null : Things.Models.Items.Instance.GetOrNull(item)?.SmallIcon;

        /// <summary>
        /// The crafting button is shown picked while the tutorial points at a recipe to craft.
        /// </summary>
        private void ShowTutorialCross(string item) => _view.SelectCraftButton(item != null);

        /// <summary>
        /// A description's link to a recipe: the crafting window opens on it.
        /// </summary>
        public void AddMake(string recipe, string station, Action onStart, Action onDone, Action onCancel, bool now) =>
            _transitions.Crafting.Open(new CraftingStudiedManager.CraftOpenValue(true, false, recipe));

        /// <summary>
        /// The controls shown again (as the player comes back to the raft).
        /// </summary>
        public void Show()
        {
            _view.ShowActionButtons(true);
            _view.ShowAroundButtons(true);
        }
    }
}
