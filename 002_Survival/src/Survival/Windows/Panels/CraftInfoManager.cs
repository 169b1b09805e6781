/*
 * Runs the craft info panel for one selected recipe. On Listen it reads the main player state and
 * runs CanCreate over every recipe, then either shows the selected recipe or closes the window
 * before hooking the queue and panel callbacks. Ingredient checks read the player backpack's
 * container while it is shown and the belt otherwise. The craft button is refreshed on craft
 * start, on inventory changes and after an item is crafted. OnCraft dispatches a start-crafting
 * signal only after the material, in-progress, unique-item and tool checks pass, then records
 * statistics and analytics. _selected must be set before Listen, because SetRecipe and
 * RefreshButton read its members.
 */
using System.Collections.Generic;
using System.Linq;
using Acme.Analytics;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Containers.Controllers;
using Containers.Models;
using DefaultNamespace;
using Observer;
using Observer.Models;
using Save.Models;
using Statistics.Models;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Interfaces;
using Survival.Models;
using Survival.Signals;
using Survival.Utils;
using Survival.Views.Panels;
using Survival.Widgets;
using Things.Models;
using Things;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Windows.Panels
{
    public partial class CraftInfoManager : ICrafting, IPanel
    {
        /// <summary>
        /// The quantity passed into every StartCraftingSignal; no shown code changes it from 1.
        /// </summary>
        private int _quantity = 1;
        private readonly UICraftInfoPanel _panel;
        private readonly Items _db;
        private readonly CraftingQueue _queue;
        private readonly HudBeltManager _beltManager;
        private readonly ObserverManager _observerManager;
        private readonly LocalizationManager _localization;
        private readonly RecipeSelect _onSelect;
        private readonly StatisticsInc _statisticsInc;
        private readonly PlayerManager _playerManager;
        private readonly AnalyticsManager _analytics;
        private readonly Transitions _transitions;
        private readonly ItemCrafted _onItemCrafted;
        private readonly NewBuildProxyHelper _builder;
        private readonly StackContainer _belt;
        private readonly StackContainer _equipment;
        private readonly PlayerBackpacksManager _playerBackpacksManager;
        private readonly Observable<bool> _observerIsCrafting;
        /// <summary>
        /// Reset to 0 on each Listen and raised by OnItemCrafted only while the backpack is shown,
        /// up to MaxSlotsCount.
        /// </summary>
        private int _itemBuildCount;
        private Recipe _selected;
        private PlayerJson _player;

        public string Uid { get { return "CraftInfoManager"; } }
        /// <summary>
        /// Reads and writes go through the shared observable, so anything watching it sees the
        /// crafting state change.
        /// </summary>
        private bool _isCrafting { get { return _observerIsCrafting.Value; } set { _observerIsCrafting.Value = value; } }

        public class Transitions
        {
            public readonly OpenSignal<BackpackManager, string> Backpack;
        }

        public void Attach(Transform parent)
        {
            _panel.Parent = parent;
            _panel.Attach();
        }

        public void Detach()
        {
            _panel.Detach();
        }

        public void Listen()
        {
            _player = _playerManager.MainPlayerState;
            var somethingCanBeCrafted = false;

            foreach (var recipe in _db.Recipes)
            {
                // The |= keeps true once any recipe is craftable, while every recipe is still
                // checked.
                somethingCanBeCrafted |= CanCreate(recipe);
            }

            if (somethingCanBeCrafted)
            {
                SetRecipe(_selected);
            }
            else
            {
                _panel.CloseWindow();
            }

            _queue.OnCraftStart.Add(OnCraftStart);
            _panel.Listen(OnCraftStart, OnCraft, OnInventory, RefreshButton);
            _itemBuildCount = 0;
        }

        public void Unlisten()
        {
            _queue.OnCraftStart.Remove(OnCraftStart);

            _panel.Unlisten();
        }

        private StackContainer GetContainer()
        {
            // Whether the backpack is shown decides which container supplies ingredients, both for
            // the button state and for OnCraft.
            return _playerBackpacksManager.IsShown ? _playerBackpacksManager.Container : _belt;
        }

        private void OnCraftStart()
        {
            RefreshButton();
        }

        private void OnItemCrafted()
        {
            RefreshButton();

            if (_playerBackpacksManager.IsShown && _itemBuildCount < PlayerBackpacksManager.MaxSlotsCount)
            {
                _itemBuildCount++;
            }
        }

        private void OnInventory()
        {
            RefreshButton();
        }

        private void RefreshButton()
        {
            var crafted = GetContainer().HasEnoughForCrafting(_selected.Ingredients);
            // Falls back to a fixed image id when the weapon has no svg.
            _panel.SetOnCraftOn(crafted, svg: _selected.Weapon.Svg ?? "image_69");
            _panel.CheckOnLand(crafted);
        }

        private bool OnCraft()
        {
            var enoughMaterials = GetContainer().HasEnoughForCrafting(_selected.Ingredients);

            // Refuses while a craft is already running, even if materials suffice.
            if (!enoughMaterials || _isCrafting)
                return false;

            if (!CheckForUniqueBuildedItem())
                return false;

            if (!CheckForUniqueTools())
                return false;

            var parameters = _panel.DisposableParametrs;
            var saveTag = _builder.SaveTag;
            var crafting = new StartCraftingSignal(_selected, parameters, saveTag, _quantity);
            // Crafting itself starts elsewhere, from this signal; the method returns true once it
            // is dispatched.
            _builder.StartCraftingSignal.Dispatch(crafting);

            var signal = new StatisticsIncSignal(StatisticsType.CraftingSpinCount, 1);
            _statisticsInc.Dispatch(signal);
            _analytics.Event("crafting_spin_count");

            // The player's spin count grows only while the backpack is shown, and stops at
            // MaxBuildCount.
            if (_playerBackpacksManager.IsShown && _player.CraftingSpinCount < PlayerBackpacksManager.MaxBuildCount)
            {
                _player.CraftingSpinCount++;
            }

            return true;
        }

        private bool CheckForUniqueBuildedItem()
        {
            // Blocks only a unique item whose hash is already on the belt; the backpack is not
            // checked.
            var alreadyBuilt = _belt.HaveItemWithHash(_selected.Weapon.Hash) && _selected.Weapon.IsUnique;
            if (!alreadyBuilt) return true;

            _panel.ShowForbiddenNotification($"{_localization.GetTextById(NotificationsTexts.ONLY_ONE_ITEM)}");
            return false;
        }

        private bool CheckForUniqueTools()
        {
            // Looks only at ingredients marked NotConsumed, the tools, and checks whether the belt
            // holds any of their hashes; a recipe that needs no tool passes.
            var ingredients = new ContainerFilterModel(new List<string> { Ingredient.Options.NotConsumed });
            var tools = _selected.Ingredients.Where(x => ingredients.CheckParams(x)).Select(x => x.Hash).ToList();
            // A recipe with tools fails only when the belt holds none of their hashes.
            var noInstrument = tools.Count > 0 && !_belt.HaveItemWithHash(tools);
            if (!noInstrument) return true;

            _panel.ShowForbiddenNotification($"{_localization.GetTextById(NotificationsTexts.NOT_ENOUGH_ITEM)}");
            return false;
        }

        private void SetRecipe(Recipe recipe)
        {
            _selected = recipe;
            _panel.Clear();
            _panel.Show(_localization.GetTextById(recipe.Description));
            // The lock is shown when CanCreate rejects the recipe, while RefreshButton below still
            // updates the craft button from the current container.
            _panel.ShowButtonLock(!CanCreate(recipe));
            RefreshButton();
        }
    }
}
