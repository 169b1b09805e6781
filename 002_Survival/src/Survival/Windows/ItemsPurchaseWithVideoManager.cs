/*
 * Purchase popup for a list of ingredients with a price string and three caller-supplied actions:
 * coins, video and buy. Its Transitions carry a signal for opening the bank with a string and a
 * back signal.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Survival.Views;
using Things.Models;

namespace Survival.Windows
{
    public class ItemsPurchaseWithVideoManager : AbstractWindowManager, IOpen<ItemsPurchaseWithVideoManager.Data>, IPopUp
    {
        private readonly Views.UIView.UIItemPurchseWithVideoPopup _view;
        private readonly LocalizationManager _localization;
        private readonly Transitions _transitions;

        /// <summary>
        /// One field for each Data action: coins, buy and video.
        /// </summary>
        private Action _onCoins;
        private Action _onBuy;
        private Action _onVideo;


        public override void Listen()
        {
        }


        private void OnBuy()
        {
        }


        private void OnClose()
        {
        }


        public void Open(Data data)
        {
        }


        private void OnShop()
        {
        }
        
        private void OnVideo()
        {
          
        }


        private void OnCoins()
        {
        }


        /// <summary>
        /// Every field is public and mutable, with no constructor, so callers fill it in directly.
        /// </summary>
        public class Data
        {
            public Action OnCoins;
            public Action OnVideo;
            public Action OnBuy;
            public string Price;
            public List<Ingredient> Items;
        }

        public class Transitions
        {
            /// <summary>
            /// Typed to open the BankManager with a string argument.
            /// </summary>
            public readonly OpenSignal<BankManager, string> Bank = null;
            
            public readonly OnBack OnBack = null;
        }
    }
}
