using System.Collections.Generic;
using Things.Enums;

namespace ModernShop.LootBox.Data
{
    /// <summary>
    /// Items, IconsForItems and Kinds are separate lists, so code that reads them side by side
    /// relies on matching order and length.
    /// </summary>
    public class LootboxData
    {
        public string IapUid;

        public List<LootBoxModel.LootBoxItemEntry> Items;

        public List<string> IconsForItems;

        public List<ThingClass> Kinds;

        public int CountWithoutRepeat;

        public string Name;

        public string Icon;

        public int Count;
    }
}
