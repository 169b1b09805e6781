/*
 * Runs the key offer pop-up. Listen gathers the IAP items whose uid contains "key_offer" and binds
 * them to the view's blocks. Show fills the blocks and selects the first item as the current
 * purchase. A block click confirms and buys that item's uid through the shop manager. A successful
 * result closes the window, which closes the shop manager if the view is shown and then goes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Abstractions;
using Acme.Gui.Controllers;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Market;
using DefaultNamespace.AdvancedShop.AdvancedShopWorker;

namespace DefaultNamespace.AdvancedShop.Offers.Keys.Window
{
    public class KeysOfferWindowManager : AbstractWindowManager, IPopUp
    {
        private const string IAPUid = "key_offer";
        
        private readonly KeysOfferWindowView _view;
        private readonly IAPsDataBase _iaPsDataBase;
        private readonly AdvancedShopHelper _advancedShopHelper;
        private readonly AdvancedShopManager _advancedShopManager;
        private readonly OnBack _onBack;
        private readonly Adrvertise.AnalyticsRaft _analytics;
        /// <summary>
        /// Filled in Listen and read in Show, so Listen must run first; blocks and prices are
        /// matched to it by index.
        /// </summary>
        private List<IAPItem> _iapItems;
    
        public override void Listen()
        {
            _iapItems = FindRightIaps();
            _view.ListenBlocks(OnBuy, _iapItems);
            _view.Listen(OnClose);
            
            base.Listen();
        }

        public override void Show()
        {
            _view.Set(_iapItems);
            _view.SetPrices(GetPrices(_iapItems));
            // ElementAt(0) throws if no item matched the uid filter.
            _advancedShopManager.SelectPurchase(_iapItems.ElementAt(0), AdvancedShopConst.KeyOff, IAPUid);
            base.Show();
        }
        
        private void OnBuy(string uid)
        {
            _advancedShopManager.Confirm();

            var data = new BuyIapSignalData
            {
                Uid = uid,
                OnResult = OnBuyResult
            };

            _advancedShopManager.Buy(data);
        }

        private void OnBuyResult(Response response)
        {
            if (response.Success)
                OnClose();
        }
        
        private List<string> GetPrices(List<IAPItem> iapItems)
        {
            var names = new List<string>();
            // Adding one price entry per item keeps the list the same length as the items, which
            // SetPrices indexes block by block.
            foreach (var item in iapItems)
                names.Add("2");

            return names;
        }
    
        private List<IAPItem> FindRightIaps()
        {
            // The match is a case-sensitive substring test and keeps database order, so any uid
            // containing the text is picked up.
            var result = _iaPsDataBase.Items.FindAll(x => x.Uid.Contains(IAPUid));
            return result;
        }    
        
        private void OnClose()
        {
            if(_view.IsShown)
                _advancedShopManager.Close();
            _onBack.Execute();
        }
    }
}
