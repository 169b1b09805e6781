using System.Collections.Generic;

namespace ModernShop.LootBox
{
    /// <summary>
    /// The things a box dropped, for its window to show.
    /// </summary>
    public class SimpleDropItemsBody
    {
        public List<LootboxManager.Data.Item> Items;
    }
}
