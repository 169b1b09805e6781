namespace DefaultNamespace.ModernShop
{
    /// <summary>
    /// The uids of the modern shop's own rubrics (the shop, the mailbox, the free box, the offers and the
    /// purchases); the others come from the rubric data.
    /// </summary>
    public static class Rubric
    {
        public const string ModernShop = "ModernShop";
        public const string ModernMailbox = "ModernMailbox";
        public const string ModernFreeBox = "ModernFreeBox";
        public const string EventOfferCell = "EventOfferCell";
        public const string ModernShopPurchases = "ModernShopPurchases";
    }
}
