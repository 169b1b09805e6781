/*
 * Asset holding New Year settings: an item uid, two button costs and a table of currency packs.
 * Each pack gives an item amount together with separate Android and iOS costs.
 */
using UnityEngine;

namespace DefaultNamespace.NewYear
{
    [CreateAssetMenu(menuName = "Lanrotec/NewYear/NewSettings", fileName = "NewYearSettings")]
    public class NewYearSettings : ScriptableObject
    {
        public string UidItem;
        public int CostButton2;
        public int CostButton3;
        public NewYearPurchaseValue[] PurchaseNewYearCurrency;

        [System.Serializable]
        public class NewYearPurchaseValue
        {
            public int AmountItem;
            public int AndroidCost;
            public int IOSCost;
        }
    }
}
