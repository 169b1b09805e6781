/*
 * Shows an upgradable object's level panel: current and next level texts, a max-level label, a
 * progress bar, a remaining-time text, and upgrade and speed-up buttons. SetMaxLevel hides
 * everything except the max label. SetLevel, SetProgress and EnableUpgradeButton each control only
 * their own part, so after SetMaxLevel all three are needed to bring the full panel back.
 */
using System;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Containers.Controllers;
using Survival.Models;
using Survival.Scales.DataBase;
using InteractableDescription.Views.Helpers;
using Things.Models;
using Zenject;

namespace Survival.Widgets
{
    public class UIUpgradableDisplay : MonoBehaviour
    {        
        [SerializeField] private Text _prevLevel;
        [SerializeField] private Text _nextLevel;

        [SerializeField] private Slider _progressBar;

        [SerializeField] private UISimpleButton _upgradeEnabled;
        [SerializeField] private UISimpleButton _speedUp;

        [SerializeField] private Text _remainingTimeForUpgrade;
        [SerializeField] private Text _maxLevel;

        private Action _onUpgrade;

        public void Listen(Action onUpgradeEnabled, Action onSpeedUp)
        {
            _onUpgrade = onUpgradeEnabled; 
            _upgradeEnabled.Listen(onUpgradeEnabled);
            _speedUp.Listen(onSpeedUp);
        }

        public void Unlisten()
        {
            _upgradeEnabled.Unlisten();
            _speedUp.Unlisten();
        }

        public void SetMaxLevel()
        {
            // The level texts and the max label are toggled through their parent objects, so each
            // label's whole container is hidden or shown.
            _prevLevel.transform.parent.gameObject.SetActive(false);
            _nextLevel.transform.parent.gameObject.SetActive(false);
            _maxLevel.transform.parent.gameObject.SetActive(true);
            _progressBar.gameObject.SetActive(false);
            _speedUp.gameObject.SetActive(false);
            _upgradeEnabled.gameObject.SetActive(false);
        }

        public void SetLevel(string prev, string next, string uid)
        {
            _prevLevel.text = prev;
            _nextLevel.text = next;
            _maxLevel.transform.parent.gameObject.SetActive(false);
            _prevLevel.transform.parent.gameObject.SetActive(true);
            // An empty or null next level hides the next-level group, which leaves only the
            // current level visible.
            _nextLevel.transform.parent.gameObject.SetActive(!string.IsNullOrEmpty(next));
        }

        public void SetRemainingTime(string text)
        {
            _remainingTimeForUpgrade.text = text;
        }

        public void SetProgress(float normalized, bool isSpeedUp)
        {
            // The speed-up button and the bar show only for a positive value: 0 hides both, and
            // 0.25 shows the bar a quarter full.
            var isOpened = normalized > 0;
            _speedUp.gameObject.SetActive(isOpened);
            _progressBar.gameObject.SetActive(isOpened);
            _progressBar.value = normalized;
        }

        public void EnableUpgradeButton(bool isEnable)
        {
            _upgradeEnabled.gameObject.SetActive(isEnable);
        }
    }
}
