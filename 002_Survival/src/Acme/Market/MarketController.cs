using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Billing.Client;
using Zenject;

namespace Acme.Market
{
    /// <summary>
    /// Subscriptions through the store: buying one, restoring those the store holds, and their
    /// prices. A subscription bought is only as long as the store says it runs.
    /// </summary>
    public class MarketController
    {
        [Inject(Optional = true)] private StoreClient _store;
        private MarketInitState _initState;

        private StoreClient Store => _store ??= new StoreClient();

        /// <summary>
        /// Always calls back: with the store's end date when it answered paid, otherwise with a
        /// subscription that has already run out.
        /// </summary>
        public void BuySubscription(string productId, Action<Subscription, Response> onComplete)
        {
            Store.Purchase(productId, code =>
            {
                var subscription = new Subscription
                {
                    uid = productId,
                    expires_date = code == StoreClient.Ok ? Store.GetSubscription(productId) ?? DateTime.MinValue : DateTime.MinValue
                };
                onComplete?.Invoke(subscription, new Response(code));
            });
        }

        /// <summary>
        /// Hands back every subscription the store holds.
        /// </summary>
        public void RestorePurchases(Action<List<Subscription>, Response> onComplete)
        {
            var subscriptions = Store.Subscriptions
                .Select(x => new Subscription { uid = x.Key, expires_date = x.Value })
                .ToList();
            onComplete?.Invoke(subscriptions, new Response(StoreClient.Ok));
        }

        public string GetBuyItemPrice(string productId)
        {
            return Store.GetPrice(productId);
        }

        public MarketInitState InitState => _initState ??= new MarketInitState();

        /// <summary>
        /// The callback waits for InitState.Proceed.
        /// </summary>
        public void Init(Action<bool> onInit)
        {
            InitState.Add(onInit);
        }

        /// <summary>
        /// Asks the store whether it holds a running subscription: true only then.
        /// </summary>
        public void BuyValidate(Action<bool> onValidate)
        {
            onValidate?.Invoke(Store.Subscriptions.Values.Any(expires => expires > DateTime.UtcNow));
        }

        public MarketAnalytics Analytics => _analyticsEvents ??= new MarketAnalytics();
        private MarketAnalytics _analyticsEvents;
    }

    /// <summary>
    /// The splash download's analytics, kept and logged (nothing is sent).
    /// </summary>
    public class MarketAnalytics
    {
        public readonly List<string> Events = new List<string>();

        private void Keep(string text)
        {
            Events.Add(text);
            UnityEngine.Debug.Log("Analytics: " + text);
        }

        public void OnSplashLoadRequest(int size) => Keep("splash.load.request " + size);

        public void OnSplashLoadDone() => Keep("splash.load.done");

        public void OnSplashLoadNotEnoughDataSize(int mb) => Keep("splash.load.not_enough " + mb);

        public void OnSplashLoadEvent(string name, string param, string value) => Keep(name + " " + param + " " + value);
    }
}
