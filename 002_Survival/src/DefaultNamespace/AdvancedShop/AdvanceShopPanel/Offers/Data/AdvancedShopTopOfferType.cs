/*
 * Kinds of top offer, matched by click handlers and conditions.
 */
namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data
{
    public enum AdvancedShopTopOfferType
    {
        ProVersion,
        ShopCell,
        Offer
    }
}
