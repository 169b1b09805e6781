namespace Acme.Market
{
    /// <summary>
    /// The store's answers to a purchase under the shop's names.
    /// </summary>
    public static class PurchaseResult
    {
        public const ResponseType Purchased = ResponseType.Success;
        public const ResponseType Failed = ResponseType.Unsuccess;
        public const ResponseType Restored = ResponseType.Restored;
        public const ResponseType Pending = ResponseType.Pending;
        public const ResponseType NotInitialized = ResponseType.NotInitialized;
        public const ResponseType PurchasingUnavailable = ResponseType.PurchasingUnavailable;
    }
}
