/*
 * Window manager built on AbstractWindowManager for a purchase popup. It keeps the WatchBuyWindow
 * view together with the IAP database, MarketProxy, WatchManager, the back handler and the Goods
 * and IAPItem lists it offers. Show first runs the inherited UpdateWithBase and only then
 * SetParameters.
 */
using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Abstractions;
using Acme.Gui.Signals;
using Acme.Market;
using Plugins.Extensions.Acme.Market.Controllers;
using Survival.Models;
using Survival.Signals;
using UnityEngine;

namespace DefaultNamespace.Survival.GameOver.WatchBuy
{
    public class WatchBuyManager : AbstractWindowManager
    {
        private const string IAP_KEY = "watch";

        private readonly WatchBuyWindow _view;
        private readonly IAPsDataBase _iaPsData;
        private readonly MarketProxy _marketProxy;
        private readonly WatchManager _watchManager;
        private readonly OnBack _onBack;

        private readonly List<Goods> _myGoods;
        /// <summary>
        /// Unlike _myGoods, this list is not readonly, so it can be replaced after construction.
        /// </summary>
        private List<IAPItem> _myItems;

        public override void Show()
        {
            UpdateWithBase();

            SetParameters();
        }

        private void SetParameters()
        {
        }

        public override void Listen()
        {
        }

        private void OnClose()
        {
        }

        private void OnBuy(int index)
        {
        }

        private void OnBuyComplete(Goods goods, Response result)
        {
        }
    }
}
