/*
 * Serializable list of strings for dublon offers already purchased.
 */
using System;
using System.Collections.Generic;

namespace DefaultNamespace.AdvancedShop.Offers.Data
{
    [Serializable]
    public class AlreadyPurchasedDublonOffers
    {
        public List<string> Purchased;
    }
}
