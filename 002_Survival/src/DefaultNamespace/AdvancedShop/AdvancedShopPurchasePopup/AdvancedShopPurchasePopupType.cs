/*
 * Variants of the purchase popup, carried in a popup value.
 */
namespace DefaultNamespace.AdvancedShop.AdvancedShopPurchasePopup
{
    public enum AdvancedShopPurchasePopupType
    {
        Ordinary,
        Dublons,
        Fail,
        Reward,
        Special
    }
}
