using System.Collections.Generic;
using UnityEngine;

namespace Things.Models
{
    [CreateAssetMenu(menuName = "Things/Christmas Gifts", fileName = "Christmas", order = 0)]
    public class ChristmasGifts : ScriptableObject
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
    }
}
