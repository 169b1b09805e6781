namespace DefaultNamespace.AdvancedShop.AdvancedShopCraftPanel
{
    /// <summary>
    /// The crafting window's tab of the advanced shop: its name is the shop panel's uid.
    /// </summary>
    public static class AdvancedShopCraftPanelTab
    {
        public const string TabName = "shop";
    }
}
