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
    /// <summary>
    /// Window for the holiday event: offers limited-time items bought with in-game resources,
    /// counts down to EndDate and marks items already bought.
    /// </summary>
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
        /// Which event items the player already owns; SetPurchasedButtons reads it, and Load and
        /// Save keep it across sessions.
        /// </summary>
        private PurchasedNewYearItems _purchased;

        /// <summary>
        /// The countdown shown by the window runs toward this moment.
        /// </summary>
        public static DateTime EndDate() => default;

        public override void Show()
        {
        }

        private void SetPurchasedButtons()
        {
        }

        public override void Listen()
        {
        }

        private void Close()
        {
        }

        private void GoOnNewYearTab()
        {
        }

        private void BuyHook()
        {
        }

        /// <summary>
        /// Receives the ingredients paid for the item, so the same array can be passed on to
        /// RemoveIngredients.
        /// </summary>
        private void OnSuccessHookPurchased(Ingredient[] ingredients)
        {
        }

        private void RemoveIngredients(Ingredient[] ingredients)
        {
        }

        private void BuySkin()
        {
        }

        private void OnSuccessSkinPurchased(Ingredient[] ingredients)
        {
        }

        /// <summary>
        /// The index matches the info button position in the view and is passed unchanged to the
        /// info popup.
        /// </summary>
        private void OnInfo(int index)
        {
        }

        private void Load()
        {
        }

        private void Save()
        {
        }

        /// <summary>
        /// Signals for opening other windows from this one: crafting, and the info popup with an
        /// item index.
        /// </summary>
        public class Transitions
        {
            public readonly Acme.Gui.Signals.OpenSignal<CraftingStudiedManager, CraftingStudiedManager.CraftOpenValue> Crafting;
            public readonly Acme.Gui.Signals.OpenSignal<NewYearInfoWindowManager, int> InfoWindow;
        }
    }
}
