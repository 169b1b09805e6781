/*
 * Opens a dublon offer window when the OpenDublonsOffer signal asks for one, and remembers which
 * offers were bought. Initialize subscribes Open to the signal, and Dispose removes it. Open does
 * nothing while an offer is current. Otherwise it loads the purchased list and picks the first
 * offer whose shop item is in "items" currency with a value equal to the requested coin count. It
 * then hooks the window's close and opens the window with that offer uid, the placement and the
 * buy callback. A buy adds the offer to the purchased list and saves it; closing the window clears
 * the current offer so the next Open can proceed.
 */
namespace Dublons
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Acme.Cloud.DataService.Interfaces;
    using Acme.Gui.Controllers;
    using Acme.Gui.Signals;
    using DefaultNamespace.AdvancedShop.Offers.Data;
    using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
    using Dublons.Signals;
    using DefaultNamespace.AdvancedShop.Offers.Dublon;
    using Zenject;
    using UnityEngine;

    public class DublonOffersManager : IInitializable, IDisposable
    {
        private readonly WindowsController _windows;
        private readonly IDataService _dataService;
        private readonly OffersData _offersData;
        private readonly AdvancedShopHelper _advancedShopHelper;
        private readonly DublonSignals _signals;
        private readonly OnBack _onBack;
        /// <summary>
        /// Non-null while an offer window is current; it blocks further Open calls until the window
        /// closes.
        /// </summary>
        private string _rightOffer;
        
        /// <summary>
        /// Loaded on every Open that passes the guard, so OnBuy relies on Open having run first.
        /// </summary>
        private List<string> _alreadyPurchased;

        private const string SAVE_KEY = "dublons.offer.buy";

        public void Open(int coinsCount, string placement)
        {
            // Only one dublon offer at a time: repeated requests are ignored until the window's
            // close resets _rightOffer.
            if (this._rightOffer != null)
            {
                return;
            }

            this.Load();
            var findRightOffer = this.FindRightOffer(coinsCount);
            // No offer matches the requested count, so no window opens and _rightOffer stays null.
            if (string.IsNullOrEmpty(findRightOffer))
            {
                return;
            }

            // The close handler is what clears _rightOffer, through OpenNext.
            this._windows.WhenAll<DublonOfferWindowManager>().OnClose += OnPurchaseDoneWindowClose;
            this._windows.Open<DublonOfferWindowManager, DublonOfferWindowValue>(new DublonOfferWindowValue
                { PurchaseUid = findRightOffer, Placement = placement, OnSuccessfulBuy = OnBuy });
            this._rightOffer = findRightOffer;
        }

        private string FindRightOffer(int coinsCount)
        {
            var productItems = this._offersData.GetDublonOffers();
            if (productItems == null)
            {
                return null;
            }
            // Example: for coinsCount 50, with offers A (items, 30), B (items, 50) and C (items,
            // 50), B is chosen. Offers with no shop item are skipped.
            return productItems.Select(offer => new
                {
                    offer = offer,
                    advancedProduct = this._advancedShopHelper.GetIapItem(offer)
                })
                .Where(arg => arg.advancedProduct != null && arg.advancedProduct.ValueData.Currency == "items" &&
                              arg.advancedProduct.ValueData.Value == coinsCount)
                .Select(arg => arg.offer)
                .FirstOrDefault();
        }

        private void OnBuy()
        {
            // The check keeps an offer from being listed twice when it is bought again.
            if (!this._alreadyPurchased.Contains(this._rightOffer))
                this._alreadyPurchased.Add(this._rightOffer);

            this.Save();
        }

        private void OnPurchaseDoneWindowClose()
        {
            this.OpenNext();
        }

        private void OpenNext()
        {
            this._rightOffer = null;
        }

        private void Save()
        {
            // The literal matches SAVE_KEY, so Save and Load use the same entry.
            this._dataService.Save("dublons.offer.buy", new AlreadyPurchasedDublonOffers()
            {
                Purchased = this._alreadyPurchased
            });
        }

        private void Load()
        {
            var data = this._dataService.Get<AlreadyPurchasedDublonOffers>("dublons.offer.buy");
            // Missing data or a missing list both start from an empty list.
            this._alreadyPurchased = data == null || data.Purchased == null ? new List<string>() : data.Purchased;
        }

        public void Initialize()
        {
            this._signals.OpenDublonsOffer.Listen(Open);
        }

        public void Dispose()
        {
            this._signals.OpenDublonsOffer.Unlisten(Open);
        }
    }
}
