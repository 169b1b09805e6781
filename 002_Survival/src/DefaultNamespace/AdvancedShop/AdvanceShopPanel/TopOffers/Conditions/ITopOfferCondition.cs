/*
 * Per-type check that reports whether the top offer with a given uid is disabled.
 */
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.TopOffers.Conditions
{
    public interface ITopOfferCondition
    {
        AdvancedShopTopOfferType Type { get; }
        bool IsDisable(string uid);
    }
}
