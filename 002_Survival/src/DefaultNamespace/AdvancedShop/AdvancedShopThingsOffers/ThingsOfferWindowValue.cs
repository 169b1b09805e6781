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

        /// <summary>
        /// The product offered, its picture, and its price before the discount (in percent).
        /// </summary>
        public Acme.Market.IAPItem Purchase;
        public UnityEngine.Sprite Icon;
        public string OldPrice;
        public int Discount;
    }
}
