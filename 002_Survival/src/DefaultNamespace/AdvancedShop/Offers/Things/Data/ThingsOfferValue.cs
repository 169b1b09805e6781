using System;
using System.Collections.Generic;

namespace DefaultNamespace.AdvancedShop.Offers.Things.Data
{
    [Serializable]
    public class ThingsOfferValue
    {
        public string Recipe;
        /// <summary>
        /// Purchase options tied to the Recipe, each with its own list of required things.
        /// </summary>
        public List<NeedThingsWithPurchaseValue> List;
    }
}
