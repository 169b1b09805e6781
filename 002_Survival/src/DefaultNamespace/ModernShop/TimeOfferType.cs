namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// The goods uids of the wood and metal time offers.
    /// </summary>
    public static class TimeOfferType
    {
        public const string WoodOffer = "WoodOffer";
        public const string MetalOffer = "MetalOffer";
    }
}
