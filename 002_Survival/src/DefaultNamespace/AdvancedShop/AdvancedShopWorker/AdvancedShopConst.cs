namespace DefaultNamespace.AdvancedShop.AdvancedShopWorker
{
    /// <summary>
    /// The places an offer window sells from (the purchase's placement).
    /// </summary>
    public static class AdvancedShopConst
    {
        public const string DublonOff = "dublon_offer";
        public const string KeyOff = "key_offer";
    }
}
