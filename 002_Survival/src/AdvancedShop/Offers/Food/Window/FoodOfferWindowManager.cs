/*
 * Fills and drives the food offer window for one shop entry looked up by a fixed uid. Listen takes
 * the entry from the shop helper, builds a market item from its product's item id and price, and
 * passes that item and a one-item slot list to the view. It then attaches the buy and close
 * handlers to the view's buttons. Show only shows the view, so Listen must run first for the
 * window to have content. Buying looks the entry up again with arguments and passes its product
 * uid to the shop manager under the "offer_lack" placement.
 */
namespace AdvancedShop.Offers.Food.Window
{
    using System;
    using Acme.Gui.Abstractions;
    using Acme.Gui.Interfaces;
    using Acme.Gui.Controllers;
    using Acme.Gui.Signals;
    using Adrvertise;
    using Acme.Market;
    using DefaultNamespace.AdvancedShop.AdvancedShopWorker;
    using Survival.Controllers;

    public class FoodOfferWindowManager : AbstractWindowManager, IPopUp
    {
        /// <summary>
        /// This uid is used both to look up the shop entry and as the uid of the market item given
        /// to the view.
        /// </summary>
        private const string IAPUid = "Resources_offer_lack";

        private readonly FoodOfferWindowView _view;
        private readonly AdvancedShopHelper _advancedShopHelper;
        private readonly AdvancedShopManager _advancedShopManager;
        private readonly OnBack _onBack;
        private readonly AnalyticsRaft _analytics;

        public override void Listen()
        {
            AdvancedShopItem shopData = this._advancedShopHelper.Get(IAPUid);
            // With no shop entry the view is left unfilled and no buy or close handlers are
            // attached by this manager.
            if (shopData == null)
            {
                return;
            }

            Acme.Market.IAPItem iap = new Acme.Market.IAPItem
            {
                uid = IAPUid,
                itemId = shopData.Product.SItemId,
                price = new Price
                {
                    count = shopData.Product.Price.count,
                    id = shopData.Product.Price.id,
                    type = shopData.Product.Price.type
                }
            };
            this._view.Set(iap);
            // A single slot: the product's item with quantity 1.
            this._view.SetSlots(new ItemsForAdd(shopData.Product.SItemId, 1));
            this._view.Listen(new Action(this.OnBuy), new Action(this.OnClose));
        }

        public override void Show()
        {
            this._view.Show();
        }

        private void OnBuy()
        {
            AdvancedShopWithArguments shopWithArguments = this._advancedShopHelper.GetWithArguments(IAPUid);
            // OnBuy does not check for a missing entry, so it relies on the helper finding the uid
            // that Listen already found.
            this._advancedShopManager.Buy(shopWithArguments.ShopItem.Product.Uid, "offer_lack", this.OnBuyResult);
        }

        private void OnBuyResult(Acme.Market.Response response)
        {
        }

        private void OnClose()
        {
            // Closing goes through the base Hide.
            this.Hide();
        }
    }
}
