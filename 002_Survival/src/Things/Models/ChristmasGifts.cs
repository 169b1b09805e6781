using System.Collections.Generic;
using UnityEngine;

namespace Things.Models
{
    [CreateAssetMenu(menuName = "Things/Christmas Gifts", fileName = "Christmas", order = 0)]
    public class ChristmasGifts : ScriptableObject, Survival.Models.IStationModel
    {
        /// <summary>
        /// Gift item types; entries may repeat, as nothing here prevents duplicates.
        /// </summary>
        public List<ThingType> List;
        [SerializeField] private Items _items;

        /// <summary>
        /// Always returns null here, whatever uid is passed.
        /// </summary>
        public Item Get(ThingType uid)
        {
            return null;
        }

        /// <summary>
        /// The ids of the gifts the tree has given, and the text's key for that many.
        /// </summary>
        [System.NonSerialized] public List<string> Collected = new List<string>();

        public void Save(List<string> ids) => Collected = ids;

        public string GostType(int count) => $"CHRISTMAS_GIFTS_{count}";
    }
}
