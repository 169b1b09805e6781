/*
 * Pop-up controller for a multi-item offer: Open takes the buy and close callbacks from its data,
 * Listen wires the window's buttons to them, and buying passes the reward list to the buy
 * callback.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using DefaultNamespace.ModernShop;

namespace Offers.ManyItemOffer
{
    public class ManyItemsOfferManager : AbstractWindowManager, IPopUp, IOpen<ManyItemsOfferManager.Data>
    {
        public class Data
        {
            public Action<List<ModernShopView.Thing>> OnBuy;
            public Action OnClose;
            public string Iap;
        }

        private readonly ModernShopManager _modernShopManager;
        private readonly ManyItemsOfferWindow _view;
        private readonly OnBack _onBack;

        private Action<List<ModernShopView.Thing>> _onBuy;
        private List<ModernShopView.Thing> _reward;
        private Action _onClose;

        public override void Listen()
        {
            // The handlers read the callbacks only when pressed, so Open may come before or after
            // Listen.
            _view.Listen(OnClose, OnBuy);
        }

        private void OnBuy()
        {
            _onBuy?.Invoke(_reward);
        }

        public void Open(ManyItemsOfferManager.Data data)
        {
            _onBuy = data.OnBuy;
            _onClose = data.OnClose;
        }

        private void OnClose()
        {
            // Does nothing if Open gave no close callback.
            _onClose?.Invoke();
        }
    }
}
