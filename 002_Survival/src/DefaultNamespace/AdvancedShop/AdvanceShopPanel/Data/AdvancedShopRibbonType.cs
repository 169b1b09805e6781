/*
 * Ribbon styles for a shop cell; Off is value 0.
 */
namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data
{
    public enum AdvancedShopRibbonType
    {
        Off,
        Hit,
        Limited,
        Sale,
        Free
    }
}
