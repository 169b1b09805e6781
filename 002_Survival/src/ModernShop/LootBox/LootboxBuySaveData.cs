/*
 * Serializable record of a loot box's head string and a count.
 */
using System;

namespace ModernShop.LootBox
{
    [Serializable]
    public class LootboxBuySaveData
    {
        public string Head;

        public int Count;
    }
}
