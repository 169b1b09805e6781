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
        /// <summary>
        /// Things the recipe always lacks, added to those the player misses.
        /// </summary>
        public List<string> AlwaysNeedItems = new List<string>();

        /// <summary>
        /// The first three purchase options, tried in that order, and the list they come from.
        /// </summary>
        public NeedThingsWithPurchaseValue Value1 => List[0];
        public NeedThingsWithPurchaseValue Value2 => List[1];
        public NeedThingsWithPurchaseValue Value3 => List[2];
        public List<NeedThingsWithPurchaseValue> Purchases => List;
    }
}
