using System;
using Acme.Gui.Abstractions;
using Survival.Widgets.Enums;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.Panels
{
    /// <summary>
    /// The HUD's status bar: the health, hunger and thirst bars, each with its restore button, and
    /// the player's level with its experience bar.
    /// </summary>
    public class UIHudStatusBar : AbstractPanel
    {
        [SerializeField] private Image _health;
        [SerializeField] private Image _hunger;
        [SerializeField] private Image _thirst;
        [SerializeField] private UISimpleButton _restoreHealth;
        [SerializeField] private UISimpleButton _restoreHunger;
        [SerializeField] private UISimpleButton _restoreThirst;
        [SerializeField] private Text _level;
        [SerializeField] private Image _experience;

        /// <summary>
        /// Fills the bar of that status to the share of its maximum.
        /// </summary>
        public void SetStatus(RestoringType type, float normalized)
        {
            Bar(type).fillAmount = Mathf.Clamp01(normalized);
        }

        public float GetStatus(RestoringType type) => Bar(type).fillAmount;

        /// <summary>
        /// Shows the level and fills the experience bar to the share of the level gained.
        /// </summary>
        public void SetExperience(int level, float normalized)
        {
            _level.text = level.ToString();
            _experience.fillAmount = Mathf.Clamp01(normalized);
        }

        public string Level => _level.text;

        public float Experience => _experience.fillAmount;

        /// <summary>
        /// Each restore button reports its status and itself.
        /// </summary>
        public void ListenRestoring(Action<RestoringType, UISimpleButton> onRestore)
        {
            _restoreHealth.Listen(() => onRestore(RestoringType.Health, _restoreHealth));
            _restoreHunger.Listen(() => onRestore(RestoringType.Hunger, _restoreHunger));
            _restoreThirst.Listen(() => onRestore(RestoringType.Thirst, _restoreThirst));
        }

        public override void Unlisten()
        {
            _restoreHealth.Unlisten();
            _restoreHunger.Unlisten();
            _restoreThirst.Unlisten();
        }

        /// <summary>
        /// A locked restore button takes no clicks.
        /// </summary>
        public void LockRestoring(RestoringType type, bool locked)
        {
            Restore(type).SetBlocked(locked);
        }

        public UISimpleButton Restore(RestoringType type) =>
            type == RestoringType.Health ? _restoreHealth : type == RestoringType.Hunger ? _restoreHunger : _restoreThirst;

        private Image Bar(RestoringType type) =>
            type == RestoringType.Health ? _health : type == RestoringType.Hunger ? _hunger : _thirst;

        /// <summary>
        /// The processes' progress, the navigation buttons, the chests and the window shortcuts.
        /// </summary>
        [SerializeField] private Button _progressButton;
        [SerializeField] private UIProgressScrollBar _progressScrollBar;
        [SerializeField] private Text _progressText;
        [SerializeField] private Button _headButton;
        [SerializeField] private Button _backpackButton;
        [SerializeField] private Button _globalMap;
        [SerializeField] private GameObject _closedChest;
        [SerializeField] private GameObject _openedChest;
        [SerializeField] private Button _inventoryButton;
        [SerializeField] private Button _controlsButton;
        [SerializeField] private Button _sandboxButton;
        [SerializeField] private Button _preferencesButton;

        public Button ProgressButton => _progressButton;
        public UIProgressScrollBar ProgressScrollBar => _progressScrollBar;
        public Text ProgressText => _progressText;
        public Button HeadButton => _headButton;
        public Button BackpackButton => _backpackButton;
        public Button GlobalMap => _globalMap;
        public GameObject ClosedChest => _closedChest;
        public GameObject OpenedChest => _openedChest;
        public Button InventoryButton => _inventoryButton;
        public Button ControlsButton => _controlsButton;
        public Button SandboxButton => _sandboxButton;
        public Button PreferencesButton => _preferencesButton;

        public void BarValueChanged(RestoringType type, float normalized) => SetStatus(type, normalized);

        public void Tint(RestoringType type, Color color) => Bar(type).color = color;

        /// <summary>
        /// The player's name, shown on the bar's head.
        /// </summary>
        public string PlayerName { get; private set; }

        public void SetName(string name) => PlayerName = name;
    }
}
