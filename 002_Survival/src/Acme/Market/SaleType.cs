namespace Acme.Market
{
    /// <summary>
    /// How a product is given: sold, free, for an ad, or the ad-free subscription.
    /// </summary>
    public enum SaleType
    {
        Sold,
        Free,
        BoughtForAd,
        ADFree
    }
}
