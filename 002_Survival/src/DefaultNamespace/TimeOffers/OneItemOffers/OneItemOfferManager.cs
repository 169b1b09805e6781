/*
 * Shows a window that offers one item. Open stores the offer and fills the view, asking the market
 * for the price, and Listen binds close and buy. Buying waits for the scene and then closes the
 * window the same way the close button does, by clearing the handlers and firing OnBack.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using DefaultNamespace.ModernShop;
using Plugins.Extensions.Acme.Market.Controllers;
using Things.Models;

namespace DefaultNamespace.TimeOffers.OneItemOffers
{
    public class OneItemOfferManager : AbstractWindowManager, IPopUp, IOpen<OneItemOfferManager.OneItemOfferValue>
    {
        public static bool IS_BUY_IN_BACKPACK;
        
        private readonly OneItemOfferWindow _view;
        private readonly OnBack _onBack;
        private readonly ModernShopManager _modernShopManager;
        private readonly MarketProxy _marketProxy;

        private string _uidForBuy;
        private Action<List<ModernShopView.Thing>> _onBuy;
        private bool _isBigIcon;

        public override void Listen()
        {
            _view.Listen(Close, OnBuy);
        }

        private void OnBuy()
        {
            // The close runs in the continuation after WaitForScene resolves, not at the moment of
            // the click.
            GuiAsync.WaitForScene().Then(_ =>
            {
                SuccessBuy();
            });
        }

        private void SuccessBuyWithoutInBackpack()
        {
            SuccessBuy();
        }

        private void SuccessBuy()
        {
            Close();
        }

        private void Close()
        {
            _view.Unlisten();
            _onBack.Fire();
        }

        public void Open(OneItemOfferValue item)
        {
            _uidForBuy = item.Item;
            _onBuy = item.OnBuy;
            _isBigIcon = item.BigIcon;
            // The icon and the texts are set at once, but the price arrives later through
            // OnPriceReceived.
            Fill(item.Item);
        }

        private void Fill(string item)
        {
            // The big icon is set whatever value BigIcon was given.
            _view.SetBigIcon(item);

            _marketProxy.GetPrice(item, OnPriceReceived);

            _view.SetTexts("[[[btn_one_item_offer_header]]]", "[[[btn_one_item_offer_main]]]");
        }

        public class OneItemOfferValue
        {
            public string Item;
            public Action<List<ModernShopView.Thing>> OnBuy;
            public bool BigIcon;
        }

        private void OnPriceReceived(Acme.Market.Goods goods, Acme.Market.Response response) {
            // A goods decCost of 4.99 shows as $4.99. Any response other than OK shows $- instead.
            _view.SetCostOnButton(response == Acme.Market.Response.OK ? $"${goods.decCost}" : "$-");
        }
    }
}
