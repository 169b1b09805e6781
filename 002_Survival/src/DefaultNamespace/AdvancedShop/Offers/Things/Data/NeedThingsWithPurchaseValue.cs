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
        public string ProductId => PurchaseUid;

        /// <summary>
        /// The needs this option is offered for: its own list of things.
        /// </summary>
        public IEnumerable<NeedThingsWithPurchaseValue> OffersNeeds => new[] { this };
        public List<string> NeedItems => NeedThings;
    }
}
