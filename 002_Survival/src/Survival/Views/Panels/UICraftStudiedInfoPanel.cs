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
    /// Panel for a recipe that is being studied or can be crafted. Every member here is empty, so
    /// showing it changes nothing on screen and its callbacks are never stored.
    /// </summary>
    public class UICraftStudiedInfoPanel : AbstractPanel
    {
        [SerializeField] GameObject _chooseRecipePanel;
        [SerializeField] private UICraftShowRecipePanel _showRecipePanel; 
        [SerializeField] private ShopInCraftView _shopInCraft; 
        [SerializeField] private GameObject _oldPanel; 
        
        /// <summary>
        /// The callbacks and the time provider passed in are dropped, and Unlisten has nothing to
        /// release.
        /// </summary>
        public void Listen(Action onCraft, Action onNotEnoughLevel, Action onStudy, 
            Action onSpeedUpForGold, Action onSpeedUpForVideo, Action onStudyComplete, Action onResume, BaseTimeProvider timeProvider)
        {
        }
        
        public void StartDisableTimer() {}
        
        public override void Unlisten()
        {
        }
        
        public void ResetRecipe()
        {
        }

        public void SetRecipe(string header,string desc, Recipe recipe)
        {
        }

        public void ShowInventoryFull()
        {
        }

        public void SetCraft(StackContainer container, bool alreadyHave, bool freeCraft)
        {
        }

        public void ShowHint(int count, string icon, string name)
        {
        }

        public void SetStudy(int timer)
        {
        }

        public void SetStudyInProgress(int timer, int cost, string time)
        {
        }

        public void SetNotEnoughLevel(string text, int cost)
        {
        }

        public void SetRequiredBuilding(string text)
        {
        }

        public void FocusOnButton(bool focus)
        {
        }

        /// <summary>
        /// Always returns null whatever isTutorDone is, so callers must check for null before using
        /// the result.
        /// </summary>
        public ShopInCraftView GetShopInCraft(bool isTutorDone)
        {
            return null;
        }
    }
}
