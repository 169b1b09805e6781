/*
 * Serializable record of a top offer's uid and type, for saving.
 */
using System;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data
{
    [Serializable]
    public class AdvancedShopTopOffersSaveValue
    {
        public string Uid;

        public AdvancedShopTopOfferType Type;
    }
}
