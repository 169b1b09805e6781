namespace DefaultNamespace.AdvancedShop.AdvancedShopWorker
{
    /// <summary>
    /// The kinds of box the shop opens.
    /// </summary>
    public enum BoxType
    {
        SuperBox
    }
}
