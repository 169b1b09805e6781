// Stand-in for the platform store's billing client behind Acme.Market (the maker's MarketProxy and
// MarketController talk to it). No store is reached and nothing is charged: every purchase answers
// unpaid (code 3, billing unavailable) unless a test's own call has set that product as paid, and no
// product has a store price, so the game shows its own default prices.
using System;
using System.Collections.Generic;

namespace Acme.Billing.Client
{
    public class StoreClient
    {
        /// <summary>The store's answer codes the game reads (Google Play Billing's numbering).</summary>
        public const int Ok = 0;
        public const int BillingUnavailable = 3;

        private readonly HashSet<string> _paid = new HashSet<string>();
        private readonly Dictionary<string, DateTime> _subscriptions = new Dictionary<string, DateTime>();

        /// <summary>
        /// Test-only: the next purchase of this product goes through.
        /// </summary>
        public void SetPaid(string productId)
        {
            _paid.Add(productId);
        }

        /// <summary>
        /// Answers at once: Ok for a product a test set as paid (used up by this purchase), else
        /// BillingUnavailable.
        /// </summary>
        public void Purchase(string productId, Action<int> onResult)
        {
            onResult?.Invoke(_paid.Remove(productId) ? Ok : BillingUnavailable);
        }

        /// <summary>
        /// The subscription's end date, or null when the store holds none (the default).
        /// </summary>
        public DateTime? GetSubscription(string productId)
        {
            return _subscriptions.TryGetValue(productId, out var expires) ? expires : (DateTime?)null;
        }

        public IReadOnlyDictionary<string, DateTime> Subscriptions => _subscriptions;

        /// <summary>
        /// The store's localized price; there is no store catalogue here, so always null.
        /// </summary>
        public string GetPrice(string productId)
        {
            return null;
        }
    }
}
