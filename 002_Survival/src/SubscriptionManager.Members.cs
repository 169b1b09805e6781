using System;
using Acme.Market;

public partial class SubscriptionManager
{
    /// <summary>
    /// Buys the product as a subscription; its end date is kept only when the store answered paid.
    /// </summary>
    public void Buy(string productId, Action<Subscription, Response> onComplete)
    {
        _marketController.BuySubscription(productId, (x, y) =>
        {
            if (y.Success)
                _dataService.Set(SUBSCRIPTION_KEY + productId, x.expires_date);
            onComplete?.Invoke(x, y);
            UpdateIsPremium();
        });
    }

    /// <summary>
    /// Buys a one-time product; onSuccess is called only when the store answered paid.
    /// </summary>
    public void BuyOneType(string productId, Action onSuccess)
    {
        _marketController.BuySubscription(productId, (x, y) =>
        {
            if (!y.Success)
                return;
            _dataService.Set(SUBSCRIPTION_KEY + productId, x.expires_date);
            onSuccess?.Invoke();
        });
    }

    /// <summary>
    /// Whether the unlimited sandbox is bought and has not run out.
    /// </summary>
    public bool IsUnlimited()
    {
        _dataService.Get(SUBSCRIPTION_KEY + SubscriptionMarket.SANDBOX_INFINITY_ID, out DateTime day);
        return day.Ticks > DateTime.Now.Ticks;
    }

    /// <summary>
    /// The subscription last found active, with its end date.
    /// </summary>
    public Subscription GetSubscription()
    {
        return new Subscription { uid = GetKey(_currentSubscription), expires_date = GetPremiumExpired() };
    }

    /// <summary>
    /// The store's subscriptions by product id, each bought through Buy.
    /// </summary>
    public Products Subscriptions => new Products { Manager = this };

    public class Products
    {
        public SubscriptionManager Manager;

        public Subscription this[string productId] => new Subscription
        {
            uid = productId,
            Buyer = (subscription, onBought) => Manager.Buy(productId, (bought, response) =>
            {
                if (!response.Success)
                    return;
                subscription.expires_date = bought.expires_date;
                onBought(response);
            })
        };
    }

    /// <summary>
    /// A counter kept under a key (a station panel's processes, speed-ups, first buy): refreshed, it
    /// keeps the value and tells its listeners.
    /// </summary>
    public Counter Find(string key) => _counters.TryGetValue(key, out var counter) ? counter : _counters[key] = new Counter();

    private readonly System.Collections.Generic.Dictionary<string, Counter> _counters = new System.Collections.Generic.Dictionary<string, Counter>();

    public class Counter
    {
        public int Value;

        public event EventHandler Changed;

        public void Refresh(bool on) => Refresh(on ? 1 : 0);

        public void Refresh(int value)
        {
            Value = value;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
