/*
 * Opens the food offer window each time the food offer need fires. After injection the listener
 * subscribes OnNeed to that need, and Dispose removes the same handler.
 */
namespace AdvancedShop.Offers.Food
{
    using System;
    using Acme.Gui.Controllers;
    using Acme.Gui.Signals;
    using AdvancedShop.Offers.Food.Window;
    using Survival.Controllers;
    using UnityEngine;
    using Zenject;

    public class FoodOfferListener : IDisposable
    {
        private readonly FoodOfferNeed _foodOfferNeed;
        private readonly WindowsController _windows;

        private void OnNeed()
        {
            // ShowOnce is called with all four flags false.
            this._windows.ShowOnce<FoodOfferWindowManager>(false, false, false, false);
        }

        public void Dispose()
        {
            this._foodOfferNeed.Unlisten(this.OnNeed);
        }

        /// <summary>
        /// Listens to the need from its creation (the lost constructor's part).
        /// </summary>
        [Inject]
        private void Listen() => this._foodOfferNeed.Listen(this.OnNeed);
    }
}
