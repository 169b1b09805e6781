using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Survival.Models
{
    [System.Serializable]
    public class PickableRandom : IPickable, ILoaderIndex
    {
        public string Id;
        public bool IsSpecial;
        public int MinCommon, MaxCommon;
        public float ChanceToSpawn;
        public List<ItemEntry> Items;
        public bool IsAvailable;

        public string Uid => Id;
        public bool Special => IsSpecial;

        /// <summary>
        /// How many model roots the pickable has (at least one).
        /// </summary>
        public int Variants = 1;

        public int Index => System.Math.Max(1, Variants);

        public IEnumerable<IItemEntry> GetEntries()
        {
            // The int overload of Random.Range excludes its upper bound, so the +1 makes MaxCommon
            // inclusive. For example, 2..4 yields 2, 3 or 4.
            int number = Random.Range(MinCommon, MaxCommon + 1);
            return SetEntries(Items, number);
        }

        /// <summary>
        /// Each attempt draws one item, weighed by its Chance.
        /// </summary>
        private ItemEntry[] SetEntries(List<ItemEntry> items, int attempts)
        {
            var sum = items.Sum(x => x.Chance);
            var result = new ItemEntry[items.Count == 0 ? 0 : attempts];
            for (var i = 0; i < result.Length; i++)
            {
                var roll = Random.Range(0f, sum);
                result[i] = items.FirstOrDefault(x => (roll -= x.Chance) <= 0f) ?? items[items.Count - 1];
            }

            return result;
        }

        /// <summary>
        /// The least player level the generator is offered at.
        /// </summary>
        public int LevelMin;

        public PickableRandom()
        {
        }

        /// <summary>
        /// A generator of one entry, rolled once, with the entry's chance and least level.
        /// </summary>
        public PickableRandom(ItemEntry entry)
        {
            Id = entry.Name;
            IsSpecial = entry.IsSpecial;
            ChanceToSpawn = entry.Chance;
            MinCommon = MaxCommon = 1;
            LevelMin = entry.MinPlayerLevel;
            Items = new List<ItemEntry> { entry };
        }
    }
}
