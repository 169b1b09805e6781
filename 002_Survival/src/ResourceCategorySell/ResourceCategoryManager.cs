/*
 * Prices resources for sale. It sums each ingredient's configured value, maps the sum to the
 * category whose Min-Max range contains it, and reads that category's goods price from the market
 * proxy. Buy forwards a purchase to the proxy after marking video-type goods with the sell source.
 */
using System;
using System.Collections.Generic;
using Plugins.Extensions.Acme.Market.Controllers;
using System.Linq;
using Things.Models;
using UnityEngine;
using Acme.Market;

namespace ResourceCategorySell
{
    public class ResourceCategoryManager
    {
        public const string VIDEO = "Video";

        readonly ResourcesCategory _resourcesCategory;
        readonly MarketProxy _marketProxy;

        public void Buy(string uid, Action<Goods, Response> onComplete)
        {
            // Without a proxy, it logs an error and returns without calling onComplete.
            if (_marketProxy == null)
            {
                Debug.LogError("Problem Store: " + uid);
                return;
            }

            var goods = _marketProxy.GetGoods(uid);

            // Sets Source on the goods object returned by GetGoods before the purchase goes
            // through.
            if (goods.TypeId == VIDEO)
                goods.Source = GoodsSource.SELL;

            _marketProxy.Buy(uid, onComplete);
        }

        public string GetCategory(List<Ingredient> items) => GetCategory(GetSummValue(items));
        public string GetPrice(List<Ingredient> items) => GetPrice(GetSummValue(items));
        public string GetPrice(int value) => _marketProxy.GetGoods(GetCategory(value)).PriceOne;
        public string GetPrice(string category) => _marketProxy.GetGoods(category).PriceOne;

        public int GetSummValue(List<Ingredient> items)
        {
            var summRarity = 0;

            foreach (var ingredient in items)
                summRarity += _resourcesCategory.Resources.Find(r => r.Uid == ingredient.Uid)?.Value ?? 0;

            return summRarity;
        }

        /// <summary>
        /// Both bounds are inclusive and the first matching range wins, so with ranges 0-10 and
        /// 10-20 a value of 10 picks the first. When no range matches, it returns an empty string.
        /// </summary>
        string GetCategory(int value) => _resourcesCategory.Categories.FirstOrDefault(r => value >= r.Min && value <= r.Max)?.CategoryId ?? "";
    }
}
