namespace Purchasing
{
    /// <summary>
    /// How a product is paid: real money at the store, dublons, or watching an ad.
    /// </summary>
    public enum Model
    {
        Consumable,
        Dublon,
        Ad
    }
}
