using System;
using System.Collections.Generic;

namespace DefaultNamespace.AdvancedShop.Offers.Things.Data
{
    [Serializable]
    public class NeedThingsWithPurchaseValue
    {
        public string PurchaseUid;
        /// <summary>
        /// Things that have to be missing before this purchase is offered.
        /// </summary>
        public List<string> NeedThings;
    }
}
