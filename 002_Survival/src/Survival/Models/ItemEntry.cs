/*
 * Serializable spawn row with a name, weight, count range and optional fields, exposed through
 * IItemEntry.
 */
using Things.Enums;

namespace Survival.Models
{
    [System.Serializable]
    public class ItemEntry : IItemEntry
    {
        public string Name;
        public float Chance;

        public int Min;
        public int Max;

        public bool IsSpecial;

        public ThingClass Kind;
        public ThingGroup Group;
        public int MinPlayerLevel;

        public int MinDurability;
        public int MaxDurability;

        public string Uid => Name;
        /// <summary>
        /// Unity's integer Range excludes Max, so Min 2 and Max 5 give 2 to 4; when Min equals Max,
        /// as the two-argument constructor sets, it returns Min.
        /// </summary>
        public int Count => UnityEngine.Random.Range(Min, Max);
        public bool Special => IsSpecial;

        public ItemEntry()
        {
        }

        /// <summary>
        /// So many of one thing.
        /// </summary>
        public ItemEntry(string uid, int count)
        {
            Name = uid;
            Min = Max = count;
        }
    }
}
