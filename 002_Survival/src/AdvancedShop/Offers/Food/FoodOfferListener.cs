namespace AdvancedShop.Offers.Food
{
    using System;
    using Acme.Gui.Controllers;
    using Acme.Gui.Signals;
    using AdvancedShop.Offers.Food.Window;
    using Containers.Controllers.Views.Syncs.ThingCount;
    using ContentUnit;
    using DefaultNamespace.AdvancedShop.Offers.Food;
    using Survive;
    using Survival.Controllers;
    using Survival.Level.Data;
    using Survival.Level.Data.Balance.Factories;
    using Survival.Level.Data.Models.Thing;
    using Survival.Scenes;
    using Thingis.Controllers;
    using UnityEngine;
    using Zenject;

    /// <summary>
    /// Opens the food offer window when food is needed.
    /// </summary>
    public class FoodOfferListener : IDisposable
    {
        private readonly FoodOfferNeed _foodOfferNeed;
        private readonly WindowsController _windows;

        private void OnNeed()
        {
            // ShowOnce keeps repeated need events from stacking copies of the window.
            this._windows.ShowOnce<FoodOfferWindowManager>(false, false, false, false);
        }

        public void Dispose()
        {
        }
    }
}
