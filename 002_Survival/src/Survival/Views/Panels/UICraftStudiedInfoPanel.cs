/*
 * Fronts a recipe screen with two states: a choose-recipe panel, and a recipe panel that shows
 * crafting, study progress, level and building blocks. ResetRecipe and SetRecipe switch between
 * the two. Almost every other method forwards its arguments unchanged to the recipe panel, so
 * behaviour lives there.
 */
using System;
using Acme.Gui.Abstractions;
using Acme.Localization.Controllers;
using Containers.Controllers;
using Containers.Models;
using DefaultNamespace.ModernShop.ShopInCraft;
using Spreadsheets.Time;
using Survival.Widgets.Craft;
using Survival.Widgets.UI.Button;
using Things.Models;
using UnityEngine;
using UnityEngine.UI;

namespace Survival.Views.Panels
{
    /// <summary>
    /// Panel for a recipe that is being studied or can be crafted: the choose-a-recipe panel until
    /// a recipe is set, then the recipe panel in the state it is set to.
    /// </summary>
    public class UICraftStudiedInfoPanel : AbstractPanel
    {
        [SerializeField] GameObject _chooseRecipePanel;
        [SerializeField] private UICraftShowRecipePanel _showRecipePanel; 
        [SerializeField] private ShopInCraftView _shopInCraft; 
        [SerializeField] private GameObject _oldPanel; 
        
        /// <summary>
        /// The recipe panel's buttons call these; onResume has no button here.
        /// </summary>
        public void Listen(Action onCraft, Action onNotEnoughLevel, Action onStudy, 
            Action onSpeedUpForGold, Action onSpeedUpForVideo, Action onStudyComplete, Action onResume, BaseTimeProvider timeProvider)
        {
            // Every argument except onResume is passed on, in the same order.
            _showRecipePanel.Listen(onCraft, onNotEnoughLevel, onStudy, onSpeedUpForGold, onSpeedUpForVideo, onStudyComplete, timeProvider);
        }
        
        public void StartDisableTimer() => _showRecipePanel.StartDisableTimer();
        
        public override void Unlisten()
        {
            _showRecipePanel.Unlisten();
        }
        
        /// <summary>
        /// Hides the recipe panel before showing the chooser, so the two are never shown together.
        /// </summary>
        public void ResetRecipe()
        {
            _showRecipePanel.gameObject.SetActive(false);
            _chooseRecipePanel.SetActive(true);
        }

        /// <summary>
        /// The recipe panel is activated before Set, so Set runs on an active object.
        /// </summary>
        public void SetRecipe(string header,string desc, Recipe recipe)
        {
            _chooseRecipePanel.SetActive(false);
            _showRecipePanel.gameObject.SetActive(true);
            _showRecipePanel.Set(header, desc, recipe);
        }

        public void ShowInventoryFull()
        {
            _showRecipePanel.ShowInventoryFull();
        }

        public void SetCraft(StackContainer container, bool alreadyHave, bool freeCraft)
        {
            _showRecipePanel.SetCraft(container, alreadyHave, freeCraft);
        }

        public void ShowHint(int count, string icon, string name)
        {
            _showRecipePanel.ShowHint(count, icon, name);
        }

        /// <summary>
        /// A study timer here means the recipe is available to study, so it maps to
        /// SetRecipeAvailable.
        /// </summary>
        public void SetStudy(int timer)
        {
            _showRecipePanel.SetRecipeAvailable(timer);
        }

        public void SetStudyInProgress(int timer, int cost, string time)
        {
            _showRecipePanel.SetRecipeInProgress(timer, cost, time);
        }

        public void SetNotEnoughLevel(string text, int cost)
        {
            _showRecipePanel.SetNotEnoughLevel(text, cost);
        }

        public void SetRequiredBuilding(string text)
        {
            // The required-building message is shown through the panel's block text.
            _showRecipePanel.SetBlockText(text);
        }

        public void FocusOnButton(bool focus)
        {
            _showRecipePanel.FocusOnButton(focus);
        }

        /// <summary>
        /// Returns null for either value of isTutorDone, so callers get no view.
        /// </summary>
        public ShopInCraftView GetShopInCraft(bool isTutorDone)
        {
            return null;
        }
    }
}
