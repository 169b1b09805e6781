/*
 * Input for a dublon offer window: purchase uid, success callback and placement.
 */
using System;

namespace DefaultNamespace.AdvancedShop.Offers.Dublon
{
    public class DublonOfferWindowValue
    {
        public string PurchaseUid;
        public Action OnSuccessfulBuy;
        public string Placement;
    }
}
