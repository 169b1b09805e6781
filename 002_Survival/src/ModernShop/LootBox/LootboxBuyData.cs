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
    }
}
