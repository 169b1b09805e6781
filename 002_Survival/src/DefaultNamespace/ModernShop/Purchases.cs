namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// Goods the shop makes itself rather than the store: the free resources.
    /// </summary>
    public enum Purchases
    {
        FreeResource
    }
}
