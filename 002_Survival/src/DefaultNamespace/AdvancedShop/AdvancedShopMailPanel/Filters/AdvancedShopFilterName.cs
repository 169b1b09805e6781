/*
 * Filter names for the shop mail panel; All is value 0.
 */
namespace DefaultNamespace.AdvancedShop.AdvancedShopMailPanel.Filters
{
    public enum AdvancedShopFilterName
    {
        All,
        Weapon,
        Equipment,
        Consumables,
        Resources,
        Decoration,
        Packs
    }
}
