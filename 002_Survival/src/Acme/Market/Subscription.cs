using System;

namespace Acme.Market
{
    /// <summary>
    /// A subscription the store holds for the player: the product and when it runs out.
    /// </summary>
    public class Subscription
    {
        public string uid;
        public DateTime expires_date;

        public string Name => uid;

        /// <summary>The end date in Unix seconds.</summary>
        public long Date => (long)(expires_date - DateTime.UnixEpoch).TotalSeconds;

        public string ProductId => uid;

        public string ProductType => "subs";

        public string Status => expires_date > DateTime.UtcNow ? "active" : "expired";

        /// <summary>
        /// Buys the subscription from the store; onBought is told only when the store answered paid.
        /// </summary>
        public void BuyProduct(Action<Response> onBought) => Buyer?.Invoke(this, onBought);

        public Action<Subscription, Action<Response>> Buyer;
    }
}
