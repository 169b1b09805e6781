using System;
using System.Collections.Generic;
using Acme.Billing.Client;
using Acme.Market;
using UnityEngine;
using Zenject;

namespace Plugins.Extensions.Acme.Market.Controllers
{
    /// <summary>
    /// The game's way to the store: finds a product in the game's list, shows its price and buys
    /// it through the store client. A purchase goes through only when the store answers that it
    /// was paid.
    /// </summary>
    public class MarketProxy
    {
        [Inject] private IAPsDataBase _iaps;
        [Inject(Optional = true)] private StoreClient _store;

        private readonly Dictionary<string, Goods> _goods = new Dictionary<string, Goods>();

        private StoreClient Store => _store ??= new StoreClient();

        /// <summary>
        /// The goods for a product uid, or null for a uid the list does not hold. The same goods
        /// object is handed out each time, so a change made to it holds for the next Buy.
        /// </summary>
        public Goods GetGoods(string uid)
        {
            if (_goods.TryGetValue(uid, out var goods))
                return goods;

            var item = _iaps.GetMarketUid(uid);
            if (item == null)
                return null;

            goods = new Goods(item, GetFormattedPrice(uid));
            _goods[uid] = goods;
            return goods;
        }

        /// <summary>
        /// The store's price; while the store gives none, the product's default price.
        /// </summary>
        public string GetFormattedPrice(string uid)
        {
            return Store.GetPrice(uid) ?? _iaps.GetMarketUid(uid)?.Price;
        }

        /// <summary>
        /// Asks the store for the product and hands the goods and the store's answer to
        /// onComplete; an unknown uid is answered with an Error at once.
        /// </summary>
        public void Buy(string uid, Action<Goods, Response> onComplete)
        {
            var goods = GetGoods(uid);
            if (goods == null)
            {
                Debug.LogError("Market: no product " + uid);
                onComplete?.Invoke(null, new Response(ResponseType.Error, "No product " + uid));
                return;
            }

            Store.Purchase(goods.ProductId, code =>
            {
                var response = new Response(code);
                onComplete?.Invoke(goods, response);
                BuyCompleteSignal?.Invoke(goods, response);
            });
        }

        public IPlayer GetPlayer() => new MarketPlayer(_iaps.Items.ConvertAll(item => GetGoods(item.Uid)), Buy);

        /// <summary>
        /// Tells of a purchase the store restored (a product bought before, on another install).
        /// </summary>
        public event Action<Goods, Response> RestoreComplete;

        /// <summary>
        /// Tells of every purchase the store answered, and of each one it restored.
        /// </summary>
        public event Action<Goods, Response> BuyCompleteSignal;

        public event Action<Goods, Response> RestoreCompleteSignal
        {
            add => RestoreComplete += value;
            remove => RestoreComplete -= value;
        }

        public void Buy(Goods goods, Action<Response> onComplete) => Buy(goods.Uid, (_, response) => onComplete?.Invoke(response));

        /// <summary>
        /// The shop's record: its products by uid, how many packs a purchase gives (the bundles the
        /// player bought, at least one), the discount running now, and the price before it.
        /// </summary>
        public MarketProxy History => this;

        public MarketProxy Shop => this;

        public IAPItem FindByUid(string uid) => _iaps.GetMarketUid(uid);

        public int GetCount(IAPItem iap) => Mathf.Max(1, PlayerPrefs.GetInt("advanced.shop.bundle." + iap.Uid));

        public MarketProxy DiscountRegistry => this;

        public Stock FindItem(IAPItem item) => item?.Stocks?.GetCorrectStock();

        public int CalcDiscount(Stock activation) => activation?.DiscountOnScreen ?? 0;

        public string CalcPriceWithDiscount(IAPItem money)
        {
            var stock = FindItem(money);
            if (!string.IsNullOrEmpty(stock?.VisibleOldPrice))
                return stock.VisibleOldPrice;
            var discount = CalcDiscount(stock);
            return (discount > 0 && discount < 100 ? money.ValueData.Value * 100f / (100 - discount) : money.ValueData.Value).ToString("0.##");
        }

        /// <summary>
        /// The goods of every product the list holds.
        /// </summary>
        public List<Goods> Recipes => _iaps.Items.ConvertAll(item => GetGoods(item.Uid));

        /// <summary>
        /// Hands the goods with their price to onPrice, answered OK; an unknown uid is answered with an Error.
        /// </summary>
        public void GetPrice(string uid, Action<Goods, Response> onPrice)
        {
            var goods = GetGoods(uid);
            onPrice?.Invoke(goods, goods != null ? Response.OK : new Response(ResponseType.Error, "No product " + uid));
        }

        /// <summary>
        /// Takes a price in dublons from the player when they have it (the scene's shop hands it in); while
        /// there is none, nothing can be paid in dublons.
        /// </summary>
        public Func<int, bool> Purse { get; set; }

        /// <summary>
        /// Buys the goods: those priced in dublons from the player's purse at once (Purchased, or Failed for
        /// want of them); the others at the store, answered Pending until the store answers.
        /// </summary>
        public Response Buy(Goods goods)
        {
            if (goods.ResourceConditions.ResourceType == ResourceType.Dublons)
                return new Response(Purse != null && Purse((int)(goods.Item?.Dublons ?? 0)) ? PurchaseResult.Purchased : PurchaseResult.Failed);

            var answer = new Response(PurchaseResult.Pending);
            Buy(goods.Uid, (_, response) =>
            {
                answer = response;
                if (goods.Item?.SaleType == SaleType.ADFree)
                    SubscriptionComplete?.Invoke(new Subscription { uid = goods.ProductId }, response);
            });
            return answer;
        }

        /// <summary>
        /// Tells of the store's answer to a subscription bought (the ad-free one).
        /// </summary>
        public event Action<Subscription, Response> SubscriptionComplete;
    }
}
