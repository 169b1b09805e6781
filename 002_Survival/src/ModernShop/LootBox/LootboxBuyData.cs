using System;

namespace ModernShop.LootBox
{
    /// <summary>
    /// Serializable shop entry; Cost is text for display while DublonCost is the numeric price.
    /// </summary>
    [Serializable]
    public class LootboxBuyData
    {
        public string Uid; // 0x10

        public string Head; // 0x18

        public int Count; // 0x20

        public string Cost; // 0x28

        public string Icon; // 0x30

        public string Text; // 0x38

        public int DublonCost; // 0x40

        /// <summary>
        /// The box's product, name, boxes given (as its reward's text) and dublon price.
        /// </summary>
        public string Iap => Uid;
        public string Name => Head;
        public string RewardData => Count.ToString();
        public int DublonReward => DublonCost;

        /// <summary>
        /// The box shown after this one is bought, its tier, its bundle (and the pack it belongs to), whether it
        /// shows only while its bundle's flag is set, and the thing it gives.
        /// </summary>
        public string NextIapUid;
        public int Tier;
        public string Bundle;
        public string BundleUid;
        public bool DisplayByFlags;
        public string Reward;
    }
}
