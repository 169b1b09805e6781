/*
 * Drives the holiday window with three offers. The first sends the player to the crafting window's
 * holiday tab. The second and third are paid with a holiday item in amounts from the settings.
 * Purchase state is three booleans that each Show loads from the data service and each purchase
 * saves, and Show marks bought offers in the view. Info buttons open the info popup with the
 * button's index.
 */
using System;
using AdvancedShop.Offers.Things.TryRemove;
using Adrvertise;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using Things.Models;
using Survival.Signals;
using Spreadsheets.Time;
using Containers.Controllers;
using DefaultNamespace.NewYear.InfoPop;
using Survival.Windows;
using Survival.Windows.Panels;

namespace DefaultNamespace.NewYear
{
    public class NewYearWindowManager : AbstractWindowManager
    {
        private readonly NewYearWindowView _view;
        private readonly Acme.Gui.Signals.OnBack _onBack;
        private readonly LocalizationManager _localization;

        private readonly Transitions _transitions;
        private readonly NewYearSettings _newYearSettings;
        private readonly TryRemoveItems _tryRemoveItems;
        private readonly AddItemGroup _addItemGroup;
        private readonly Items _itemsDb;
        private readonly IDataService _dataService;
        private readonly HudBeltManager _hudBeltManager;
        private readonly AnalyticsRaft _analyticsRaft;
        private readonly StackContainer _container;
        private readonly BaseTimeProvider _timeProvider;

        /// <summary>
        /// Index 1 marks the hook and index 2 the skin; nothing in this class sets index 0.
        /// </summary>
        private PurchasedNewYearItems _purchased;

        public static DateTime EndDate() => default;

        /// <summary>
        /// The costs of the second and third items, those already bought and the time left, then the window.
        /// </summary>
        public override void Show()
        {
            Load();
            _view.SetCostButtons(_newYearSettings.CostButton2, _newYearSettings.CostButton3);
            SetPurchasedButtons();
            var left = EndDate() - DateTime.Now;
            // A negative remaining time is clamped to zero, so the counter reads 0:00:00:00 in
            // days, hours, minutes and seconds.
            _view.SetEndCounter((left < TimeSpan.Zero ? TimeSpan.Zero : left).ToString(@"d\:hh\:mm\:ss"));
            base.Show();
        }

        private void SetPurchasedButtons()
        {
            // Only marks offers as bought and never resets any, so calling it again after a
            // purchase just adds the new one.
            for (var i = 0; i < _purchased.Items.Length; i++)
                if (_purchased.Items[i])
                    _view.SetButtonPurchased(i);
        }

        public override void Listen()
        {
            _view.Listen(GoOnNewYearTab, BuyHook, BuySkin, Close, OnInfo);
            Signal(_onBack.Listen(Close));
        }

        public override void Unlisten()
        {
            _view.Unlisten();
        }

        private void Close()
        {
            Hide();
        }

        /// <summary>
        /// The first item is crafted: the crafting window opens on the holiday's tab.
        /// </summary>
        private void GoOnNewYearTab()
        {
            Close();
            _transitions.Crafting.Open(new CraftingStudiedManager.CraftOpenValue { Tab = "NewYear" });
        }

        /// <summary>
        /// The second item, the hook, is bought with the holiday's currency, when the player holds enough of it.
        /// </summary>
        private void BuyHook()
        {
            var ingredients = new[] { new Ingredient { Thing = _newYearSettings.UidItem, Amount = _newYearSettings.CostButton2 } };
            // If IsEnoughTry fails, nothing is removed, granted or saved.
            if (_tryRemoveItems.IsEnoughTry(ingredients))
                OnSuccessHookPurchased(ingredients);
        }

        private void OnSuccessHookPurchased(Ingredient[] ingredients)
        {
            // Items are removed first, then the reward is given and the flag is saved; the removal
            // calls are not awaited.
            RemoveIngredients(ingredients);
            _addItemGroup.Invoke(global::DefaultNamespace.Survival.GameOver.ScoreItemsForGameOver.SPECIAL_SUPER_ITEM);
            _purchased.Items[1] = true;
            Save();
            SetPurchasedButtons();
        }

        private void RemoveIngredients(Ingredient[] ingredients)
        {
            foreach (var ingredient in ingredients)
                _tryRemoveItems.WithoutAdvertisementAsync(_container, ingredient.Thing, ingredient.Amount);
        }

        /// <summary>
        /// The third item, the holiday skin of the buildings, is bought the same way.
        /// </summary>
        private void BuySkin()
        {
            var ingredients = new[] { new Ingredient { Thing = _newYearSettings.UidItem, Amount = _newYearSettings.CostButton3 } };
            if (_tryRemoveItems.IsEnoughTry(ingredients))
                OnSuccessSkinPurchased(ingredients);
        }

        private void OnSuccessSkinPurchased(Ingredient[] ingredients)
        {
            RemoveIngredients(ingredients);
            // Besides the purchase record, the skin is stored under its own data-service key and
            // in a static flag on NewYearSkinInitializer.
            _dataService.Set("IsNewYear", true);
            NewYearSkinInitializer.NewYearSkin = true;
            _purchased.Items[2] = true;
            Save();
            SetPurchasedButtons();
        }

        private void OnInfo(int index)
        {
            _transitions.InfoWindow.Open(index);
        }

        private void Load()
        {
            // When nothing is saved, the default record holds three false entries, one per offer.
            _purchased = _dataService.Get(Constants.SAVE_KEY, new PurchasedNewYearItems { Items = new bool[3] });
        }

        private void Save()
        {
            _dataService.Set(Constants.SAVE_KEY, _purchased);
        }

        /// <summary>
        /// Open signals for the two windows this one leads to: crafting, opened with a tab value,
        /// and the info popup, opened with an index.
        /// </summary>
        public class Transitions
        {
            public readonly Acme.Gui.Signals.OpenSignal<CraftingStudiedManager, CraftingStudiedManager.CraftOpenValue> Crafting;
            public readonly Acme.Gui.Signals.OpenSignal<NewYearInfoWindowManager, int> InfoWindow;
        }
    }
}
