/*
 * Drives a pop-up that offers one in-app purchase. Open stores the window value and selects the
 * purchase in the shop manager. Listen binds the view's buy and close buttons. A buy goes through
 * the shop manager with a result callback. A successful result runs the value's optional callback
 * and closes the window through OnBack, while a failed one leaves the window open.
 */
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Market;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;

namespace DefaultNamespace.AdvancedShop.Offers.Dublon
{
    public class DublonOfferWindowManager : AbstractWindowManager, IPopUp, IOpen<DublonOfferWindowValue>
    {
        private readonly DublonOfferWindowView _view;
        private readonly OnBack _onBack;
        private readonly AdvancedShopHelper _advancedShopHelper;
        private readonly AdvancedShopManager _advancedShopManager;
        private readonly Adrvertise.AnalyticsRaft _analytics;
        /// <summary>
        /// Set by Open and read by both OnBuy overloads, so Open must come before any buy.
        /// </summary>
        private DublonOfferWindowValue _value;

        public override void Listen()
        {
            _view.Listen(OnBuy, OnClose);
            
            base.Listen();
        }
    
        private void OnClose()
        {
            _onBack.Execute();
        }

        private void OnBuy()
        {
            // The method group resolves to the OnBuy overload that takes a Response, which becomes
            // the purchase's result callback.
            var data = new BuyIapSignalData
            {
                Uid = _value.PurchaseUid,
                OnResult = OnBuy
            };

            _advancedShopManager.Buy(data);
        }

        private void OnBuy(Response response)
        {
            if (!response.Success)
                return;

            _value.OnSuccessfulBuy?.Invoke();
            OnClose();
        }

        public void Open(DublonOfferWindowValue value)
        {
            _value = value;
            _advancedShopManager.SelectPurchase(_advancedShopHelper.GetIapItem(_value.PurchaseUid), AdvancedShopConst.DublonOff, "Dublon"); 
            
            Set();
        }

        private void Set()
        {
            // The coin count and header key are fixed here and are not taken from the window
            // value.
            _view.SetCoins(500);
            _view.SetHeader("count_text");
        }
    }
}
