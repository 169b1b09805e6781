/*
 * Click handler for top offers of one type, taking the offer's uid.
 */
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.TopOfferClicks
{
    public interface ITopOfferClick
    {
        AdvancedShopTopOfferType Type { get; }
        void Click(string uid);
    }
}
