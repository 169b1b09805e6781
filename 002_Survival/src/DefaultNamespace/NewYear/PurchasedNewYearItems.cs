/*
 * Serializable array of purchase flags for New Year items, one bool each.
 */
using System;

namespace DefaultNamespace.NewYear
{
    [Serializable]
    public class PurchasedNewYearItems
    {
        public bool[] Items;
    }
}
