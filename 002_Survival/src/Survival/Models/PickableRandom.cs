using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Survival.Models
{
    [System.Serializable]
    public class PickableRandom : IPickable
    {
        public string Id;
        public bool IsSpecial;
        public int MinCommon, MaxCommon;
        public float ChanceToSpawn;
        public List<ItemEntry> Items;
        public bool IsAvailable;

        public string Uid => Id;
        public bool Special => IsSpecial;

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
    }
}
