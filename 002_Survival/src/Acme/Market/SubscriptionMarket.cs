namespace Acme.Market
{
    /// <summary>
    /// The store's product ids of the main screen's purchases: premium is the month subscription
    /// (the key SubscriptionManager reads premium from), the sandbox is bought once.
    /// </summary>
    public static class SubscriptionMarket
    {
        public const string PREMIUM_ID = "_subscribe_1month";
        public const string SANDBOX_INFINITY_ID = "_sandbox_infinity";
    }
}
