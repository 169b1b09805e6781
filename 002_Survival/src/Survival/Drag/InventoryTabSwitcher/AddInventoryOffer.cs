/*
 * Decides whether to show the offer for the third inventory and, when it does, starts that
 * purchase. A caller passes a place name to CheckShowOffer. The offer goes through only if all of
 * these hold: the player has a backpack, the second inventory is owned but the third is not, fewer
 * than three offers have been shown, no resources have been excavated, the quest check passes, and
 * enough windows have closed since the last offer for that place. Initialize loads both counters
 * and must run before CheckShowOffer. Each change to a counter is saved through the data service,
 * so the counters carry across sessions.
 */
using System;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Containers;
using Containers.Controllers;
using DefaultNamespace;
using DefaultNamespace.ModernShop;
using Dublons.Signals;
using InteractionObjects.LongUnlock;
using Statistics.Signals;
using Survival.Drag.PlayerBackpacks;
using Survival.Models;
using Survival.Views.UIView;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Drag.InventoryTabSwitcher
{
    public class AddInventoryOffer : IInitializable
    {
        private const int FREQUENCY_SHOW_INAPP = 3;
        private const int FREQUENCY_SHOW_INAPP_EXIT_ISLAND = 1;
        private const int FREQUENCY_SHOW_INAPP_IN_WATER = 3;
        
        /// <summary>
        /// Persisted count of offers shown so far. With the check in ShowVariantByOpenCount, it
        /// caps the offer at three shows overall.
        /// </summary>
        private const string SAVE_KEY = "show.offer.inventory.counter";
        /// <summary>
        /// Persisted count of window closes since the last offer. It is reset to zero each time the
        /// offer is shown.
        /// </summary>
        private const string SAVE_KEY2 = "counter.notenoungspace";
        
        private readonly IDataService _dataService;
        private readonly InventoryTabSwitcherManager _inventoryTabSwitcherManager;
        private readonly AddInventory _addInventory;
        private readonly AlertsShow _alertsShow;
        private readonly PlayerBackpacksManager _playerBackpacksManager;
        private readonly StatisticsAdd _statisticsAdd;
        private readonly StackContainer _belt;
        private readonly StackContainer _equipment;
        private readonly WindowsController _windows;
        private readonly OnBack _onBack;
        private int _showCounter;
        private int _openCounter;

        /// <summary>
        /// Returns true only when the offer was shown and the purchase flow started. A false result
        /// from any check leaves both counters untouched.
        /// </summary>
        public bool CheckShowOffer(string place,Action noSpace)
        {
            if (!PlayerHaveBackpack()) return false;
            return ShowVariantByOpenCount(GetFrequency(place),noSpace,place);
        }


        private bool ShowVariantByOpenCount(int frequency, Action noSpace,string place)
        {
            var uid = CheckAddInventoryOffer();
            if (uid == null) return false;
            // _showCounter starts at 0 and is incremented after each show, so shows happen at
            // counts 0, 1 and 2, three in all.
            if (_showCounter >= 3) return false;
            if (!CheckForUniqueTools(uid)) return false;
            if (!CheckBackpackQuest()) return false;
            

            // Example: after two window closes, "island_exit" (frequency 1) passes, while
            // "raft_enter" or any other place (frequency 3) needs one more close.
            if (_openCounter < frequency) return false;
            
            // Equipment and belt are locked only when the offer is shown.
            _equipment.CloseLock();
            _belt.CloseLock();
            
            // The counter is reset and saved before the purchase call, so it restarts even if the
            // purchase is never completed.
            _openCounter = 0;
            SaveOpenOfferCounter();

            _showCounter++;
            SaveShowOffersCounter();

            _inventoryTabSwitcherManager.BuyThirdInventory();

            return true;
        }

        private bool PlayerHaveBackpack()
        {
            return _playerBackpacksManager.Model.CurrentBackpack != null;
        }

        private string CheckAddInventoryOffer()
        {
            // List.Find returns null when no entry matches. So this yields the third uid only when
            // the second uid is already added and the third is not; in every other state no offer
            // is made.
            if (_addInventory.AddInventoryUids.Find(n =>
                n == _inventoryTabSwitcherManager.InventoryTwoUid) == _inventoryTabSwitcherManager.InventoryTwoUid &&
                _addInventory.AddInventoryUids.Find(n =>
                    n == _inventoryTabSwitcherManager.InventoryThreeUid) == null)
                return _inventoryTabSwitcherManager.InventoryThreeUid;

            return null;
        }

        private bool CheckBackpackQuest()
        {
            // When the requirements check for 3 fails, the quest gate is skipped; otherwise one of
            // the listed quests must be active.
            if (!_alertsShow.CheckAllRequirements(3))
                return true;

            return _alertsShow.QuestIsActive("2") || 
                   _alertsShow.QuestIsActive("4") || 
                   _alertsShow.QuestIsActive("16") || 
                   _alertsShow.QuestIsActive("18");
        }
        
        private bool CheckForUniqueTools(string uid)
        {
            // Passes only while the excavated-resource count is exactly zero.
            return _statisticsAdd.NumberExcavatedResources() == 0;
        }

        private void SaveShowOffersCounter()
        {
            _dataService.Save(SAVE_KEY, _showCounter);
        }

        private void LoadShowOfferCounter()
        {
            _showCounter = _dataService.Load<int>(SAVE_KEY);
            // A negative stored value is clamped to 0 and written back, so later loads read the
            // corrected value.
            if (_showCounter < 0)
            {
                _showCounter = 0;
                SaveShowOffersCounter();
                return;
            }
        }
        
        private void SaveOpenOfferCounter()
        {
            _dataService.Save(SAVE_KEY2, _openCounter);
        }

        private void LoadOpenOfferCounter()
        {
            _openCounter = _dataService.Load<int>(SAVE_KEY2);
            if (_openCounter < 0)
            {
                _openCounter = 0;
                SaveOpenOfferCounter();
                return;
            }
        }

        public void Initialize()
        {
            LoadShowOfferCounter();
            LoadOpenOfferCounter();
            // Each time the windows controller raises OnClose, one close is counted toward the
            // frequency.
            _windows.OnClose += AddOpenCounter;
        }


        private void AddOpenCounter()
        {
            _openCounter++;
            SaveOpenOfferCounter();
        }

        private int GetFrequency(string place)
        {
            // Unknown place names fall back to 3, the same value as "raft_enter".
            return place switch
            {
                "island_exit" => FREQUENCY_SHOW_INAPP_EXIT_ISLAND,
                "raft_enter" => FREQUENCY_SHOW_INAPP_IN_WATER,
                _ => 3
            };
        }
    }
}
