namespace Acme.Market
{
    /// <summary>
    /// What kind of pack a product is: gems (one thing in a count), gold and lightning, an auto sale, or other.
    /// </summary>
    public enum IAPType
    {
        Other,
        Gems,
        GoldLightning,
        AutoSale
    }
}
