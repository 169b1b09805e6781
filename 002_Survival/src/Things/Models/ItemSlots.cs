using System.Collections.Generic;

namespace Things.Models
{
    /// <summary>
    /// The things that stand in numbered slots (a slot filters the cells of its thing).
    /// </summary>
    public static class ItemSlots
    {
        public static readonly Dictionary<int, Item> Slots = new Dictionary<int, Item>();

        public static Item GetFromId(int id) => Slots.TryGetValue(id, out var item) ? item : null;
    }
}
