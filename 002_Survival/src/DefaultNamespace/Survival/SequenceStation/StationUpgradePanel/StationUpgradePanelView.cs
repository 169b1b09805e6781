/*
 * Panel view holding one block per station kind; it forwards every display and button call to the
 * active block. SetBlock switches the active block by kind, so it has to run before the other
 * calls, which all go through _currentBlock.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.Survival.SequenceStation.StationUpgradePanel
{
    public class StationUpgradePanelView : AbstractPanel
    {
        [SerializeField]
        private List<StationUpgradePanelBlockValue> _blocks;

        [Inject]
        private LocalizationManager _localization;

        private StationUpgradePanelBlock _currentBlock;
        
        public void SetBlock(string stationKind)
        {
            // An unknown kind yields null, so the previous block is hidden and no block is left
            // active.
            var block = _blocks.Find(x => x.StationKind == stationKind)?.Block;

            // Selecting the same block again, or null twice, changes nothing and skips the
            // activation toggles.
            if (_currentBlock == block)
            {
                return;
            }
            
            if (_currentBlock != null)
            {
                _currentBlock.gameObject.SetActive(false);
                _currentBlock = null;
            }

            // Only one block is active at a time: the old one is deactivated above before the new
            // one is shown.
            _currentBlock = block;
            
            if (_currentBlock != null)
            {
                _currentBlock.gameObject.SetActive(true);
            }
        }

        public void SetName(string name)
        {
            _currentBlock.SetName(name);
        }
        
        public void SetLevel(int level)
        {
            _currentBlock.SetLevel(level);
        }

        public void Listen(Action onUpgrade, Action onSpeedUp)
        {
            // Both the ordinary upgrade button and the upgrade-now upgrade button call the same
            // onUpgrade handler.
            _currentBlock.Upgrade.Listen(onUpgrade);
            _currentBlock.UpgradeNowSpeedUp.Listen(onSpeedUp);
            _currentBlock.UpgradeNowUpgrade.Listen(onUpgrade);
        }
        
        public void Unlisten()
        {
            // Closes only the current block's buttons; a block switched away by SetBlock keeps
            // whatever listeners it had.
            _currentBlock.Upgrade.Close();
            _currentBlock.UpgradeNowSpeedUp.Close();
            _currentBlock.UpgradeNowUpgrade.Close();
        }
        
        public void ShowOrdinaryPanel(bool isShow)
        {
            _currentBlock.SetOrdinaryPanel(isShow);
        }

        public void ShowUpgradeNowPanel(bool isShow)
        {
            _currentBlock.SetUpgradeNowPanel(isShow);
        }

        public void EnableUpgradeButton(bool isEnable)
        {
            _currentBlock.EnableUpgradeButton(isEnable);
        }

        public void ShowMaxLevel(bool isShow)
        {
            _currentBlock.ShowMaxLevel(isShow);
        }

        public void SetRemainingTime(string time)
        {
            _currentBlock.SetRemainingTime(time);
        }

        public void ShowSpeedUpButton(bool isShow)
        {
            _currentBlock.ShowSpeedUpButton(isShow);
        }
        
        public void SetProgress(float normalized)
        {
            _currentBlock.SetProgress(normalized);
        }
    }
}
