/*
 * Holds the checks for showing a one-item offer when ingredients are short. Every check returns
 * false and the show, buy and save steps have empty bodies, so no window is opened and nothing is
 * stored.
 */
using System;
using System.Collections.Generic;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Adrvertise;
using DefaultNamespace.ModernShop;
using Things.Models;

namespace DefaultNamespace.TimeOffers.OneItemOffers
{
    public class OneItemOfferStarter
    {
        private const  int     SHOW_NUMBER = 5;
        private readonly WindowsController _windows;
        private readonly IDataService _dataService;
        private readonly AnalyticsRaft _analyticsRaft;
        private readonly OnBack _onBack;
        private const  string  SAVE_KEY = "one.item.offer.starter";
        private        int     _startCount;
        
        private Action<List<ModernShopView.Thing>> _onBuy;

        private bool CheckNotEnoughItems(List<Ingredient> items) => false;

        /// <summary>
        /// Returns false for any items, including null, and never calls onBuy.
        /// </summary>
        public bool IfNotEnoughItemsThenBuyOneItemOffer(List<Ingredient> items, Action<List<ModernShopView.Thing>> onBuy)
        {
            return false;
        }

        /// <summary>
        /// This static check also returns false for any list.
        /// </summary>
        public static bool ShowOnlyForLog(List<Ingredient> items)
        {
            return false;
        }

        private void ShowWindow(string item)
        {
        }

        private void OnBuy(List<ModernShopView.Thing> reward)
        {
        }

        private void Save()
        {
        }

        private bool IsNeedShow() => false;
    }
}
