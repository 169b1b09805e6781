using System;
using System.Collections.Generic;

namespace ModernShop.LootBox
{
    /// <summary>
    /// The things the player's boxes gave, a stack (InventorItem) each by item and tier.
    /// </summary>
    public class Inventory
    {
        public static Inventory Current { get; } = new Inventory();

        public readonly List<InventorItem> Storage = new List<InventorItem>();

        public InventorItem Find(Predicate<InventorItem> match) => Storage.Find(match);

        /// <summary>
        /// A stack already held stays once.
        /// </summary>
        public void Add(InventorItem item)
        {
            if (!Storage.Contains(item))
                Storage.Add(item);
        }
    }
}
