using System;

namespace DefaultNamespace.AdvancedShop.AdvancedShopThingsOffers
{
    public class ThingsOfferWindowValue
    {
        public string PurchaseUId;
        /// <summary>
        /// Both callbacks receive the purchase uid.
        /// </summary>
        public Action<string> OnBuy;
        public Action<string> OnClose;
    }
}
