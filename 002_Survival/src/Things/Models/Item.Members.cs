using Things.Enums;

namespace Things.Models
{
    public partial class Item
    {
        /// <summary>
        /// Text the item is found by in a container (AbstractContainer.Contains(string)).
        /// </summary>
        public string Description;

        /// <summary>
        /// Where the item may be put; a thing placed as "all" does not go into a stack container.
        /// </summary>
        public string Placement;

        public string Id => Uid;

        public ThingType Type => Uid;

        /// <summary>
        /// The item's settings as the cells read them: durability of one item, its type and use.
        /// </summary>
        public ItemConfig Config => new ItemConfig { durability = Durability, thingType = Uid, thingUse = Use };

        internal Item Copy() => (Item)MemberwiseClone();
    }

    public class ItemConfig
    {
        public int durability;
        public ThingType thingType;
        public ThingUse thingUse;
    }
}
