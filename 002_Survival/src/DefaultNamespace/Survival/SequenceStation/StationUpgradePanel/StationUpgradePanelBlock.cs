/*
 * Holds the widgets of one station's upgrade block and sets each one on request. A caller fills
 * the texts and progress, picks which panel or max-level marker is shown, and subscribes to the
 * three buttons through the getters. The block keeps no state of its own. Each setter changes only
 * the widget it names, so the caller must keep the panels consistent, for example hiding the
 * ordinary panel when it shows the upgrade-now one.
 */
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.Survival.SequenceStation.StationUpgradePanel
{
    /// <summary>
    /// The upgrade block of one station kind: its name and level, the ordinary upgrade panel and
    /// the upgrade-now panel with its remaining time, progress and speed-up button.
    /// </summary>
    public class StationUpgradePanelBlock : MonoBehaviour
    {
        [SerializeField] private UISimpleButton _upgrade;
        [SerializeField] private UISimpleButton _upgradeNowSpeedUp;
        [SerializeField] private UISimpleButton _upgradeNowUpgrade;
        [SerializeField] private Text _name;
        [SerializeField] private Text _level;
        [SerializeField] private Text _remainingTime;
        [SerializeField] private Image _progress;
        [SerializeField] private GameObject _ordinaryPanel;
        [SerializeField] private GameObject _upgradeNowPanel;
        [SerializeField] private GameObject _maxLevel;

        public UISimpleButton Upgrade => _upgrade;

        public UISimpleButton UpgradeNowSpeedUp => _upgradeNowSpeedUp;

        public UISimpleButton UpgradeNowUpgrade => _upgradeNowUpgrade;

        public void SetName(string name) => _name.text = name;

        /// <summary>
        /// Shows the bare number with no prefix: level 3 reads "3".
        /// </summary>
        public void SetLevel(int level) => _level.text = level.ToString();

        public void SetOrdinaryPanel(bool isShow) => _ordinaryPanel.SetActive(isShow);

        public void SetUpgradeNowPanel(bool isShow) => _upgradeNowPanel.SetActive(isShow);

        /// <summary>
        /// Only the ordinary upgrade button's interactable flag changes; the two upgrade-now
        /// buttons keep theirs.
        /// </summary>
        public void EnableUpgradeButton(bool isEnable) => _upgrade.interactable = isEnable;

        public void ShowMaxLevel(bool isShow) => _maxLevel.SetActive(isShow);

        public void SetRemainingTime(string time) => _remainingTime.text = time;

        /// <summary>
        /// Turns the speed-up button's whole GameObject on or off, unlike EnableUpgradeButton,
        /// which only toggles interactable.
        /// </summary>
        public void ShowSpeedUpButton(bool isShow) => _upgradeNowSpeedUp.gameObject.SetActive(isShow);

        /// <summary>
        /// Out-of-range values are clamped: 1.4 fills the image fully and -0.2 leaves it empty.
        /// </summary>
        public void SetProgress(float normalized) => _progress.fillAmount = Mathf.Clamp01(normalized);
    }
}
