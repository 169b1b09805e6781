/*
 * Runs the roulette that gives out the superbox prize. Show regenerates the SuperBox drop list and
 * draws one index from it, weighted by each item's Chance. It then pauses the game and, half a
 * second later, builds one cell per item and spins to the drawn one. When the spin ends,
 * OnEndRotate adds that same item and enables the buttons. Take, or a back press, hides the window
 * and lifts the pause only once the hide completes.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Acme.Cloud.DataService.Interfaces;
using Advertising;
using Advertising.Enums;
using DefaultNamespace.AdvancedShop;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
using DropContainers;
using DropContainers.Resource;
using Spreadsheets.Time;
using Survival.Views;
using Things;
using Survival.Models;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;
using Adrvertise;
using Acme.Gui.Controllers;
using Survival.Signals;
using static DropContainers.Resource.DropContainersData;

namespace Survival.Windows{
    /// <summary>
    /// Окно получения награды из суперящика.
    /// </summary>
    public class SuperboxReceivePrizeManager : AbstractWindowManager {
        // Фиксированное количество раундов
        private const int ROUNDS = 4;
        
        /// <summary>
        /// Идентификатор группы суперящика
        /// </summary>
        public const string DROP_NAME = "SuperBox";
        
        private readonly SuperboxWindowReceivePrize _view;
        private readonly OnBack _onBack;
        private readonly DropContainersData _containersData;
        private readonly Items _itemsDb;
        private readonly LocalizationManager _localization;
        private readonly AdvancedShopManager _advancedShop;
        private readonly PauseSettings _pauseSettings;
        private readonly Adrvertise.AnalyticsRaft _analytics;
        
        /// <summary>
        /// Drawn once per Show; it is both the spin's target and the item that is given.
        /// </summary>
        private int _definedPrizeIndex;
        
        private List<ItemWithQuantity> _items;

        public override void Show() {
            base.Show();

            // Generate list
            _containersData.ForceGenerate(DROP_NAME);

            _items = _containersData.ItemsWithQuantity;
            _definedPrizeIndex = GetRandomPrizeIndex();

            // Stays disabled during the spin; OnEndRotate enables it again.
            _view.BtnClose.interactable = false;

            _pauseSettings.IsPaused = true;

            // Create prizes and open the Bowl

            ShowChances();
            // The cells are built half a second after Show, through a DOTween delayed call.
            Invoke(delegate { CreateCells(); }, 0.5f);
            
            // <!-- Analytics -->
            _analytics.NewEventSuperBox();
        }

        private void OnEndRotate() {
            // The prize given is the one drawn in Show, where the roulette stopped.
            ItemWithQuantity item = _items[_definedPrizeIndex];

            item.Add(_itemsDb);

            // The buttons are enabled only after the prize has been added.
            _view.BtnClose.interactable = true;
            _view.BtnTake.interactable = true;
        }

        /// <summary>
        /// Weighted draw: chances of 10, 30 and 60 sum to 100. A roll of 1–10 gives index 0, 11–40
        /// gives 1 and 41–100 gives 2, so a zero-chance item is never drawn while the sum is
        /// positive. If the chances sum to zero, Next(1, 1) returns 1, nothing matches, and the
        /// fallback 0 is returned.
        /// </summary>
        private int GetRandomPrizeIndex() {
            int randomWeight = 0;
            foreach (var i in _items) {
                randomWeight += i.Chance;
            }
            
            // The upper bound is exclusive, so rolls run from 1 up to the total inclusive.
            int randomValue = new System.Random().Next(1, randomWeight + 1);
            int currentIndex = 0;
            int currentSum = 0;
            foreach (var i in _items) {
                currentSum += i.Chance;
                if (randomValue <= currentSum) {
                    return currentIndex;
                }
                currentIndex++;
            }
            return 0;
        }

        private void ShowChances() {
        }

        private void CreateCells() {
            // A cell for each prize; the roulette stops at the prize drawn in Show.
            _view.ClearCells();
            foreach (var i in _items) {
                _view.CreateCell(_itemsDb.GetOrNull(i.Item)?.Icon, i.Quantity);
            }
            var prize = _items[_definedPrizeIndex];
            _view.RotateCells(_itemsDb.GetOrNull(prize.Item)?.Icon, prize.Quantity, OnEndRotate);
        }

        public override void Listen() {
            _view.BtnTake.onClick.RemoveAllListeners();
            _view.BtnTake.onClick.AddListener(OnTake);
            // A back press while the window is shown acts as the Take button.
            _onBack.AddListener(delegate {
                if (_view.gameObject.activeSelf) {
                    _view.BtnTake.onClick.Invoke();
                }
            });
        }

        private void OnTake() {
            // Both buttons are locked so that a second take can't queue another Hide.
            _view.BtnClose.interactable = false;
            _view.BtnTake.interactable = false;
            
            Hide(delegate {
                _pauseSettings.IsPaused = false;
            });
        }

        /// <summary>
        /// Runs the action after the delay in seconds.
        /// </summary>
        private static void Invoke(Action action, float delay) => DG.Tweening.DOVirtual.DelayedCall(delay, () => action());
    }
}
