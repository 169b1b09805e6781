using Things.Enums;

namespace Things.Models
{
    /// <summary>
    /// What the containers read of a thing type: the item of the uid in the items database.
    /// </summary>
    public partial struct ThingType
    {
        public string Uid => Value;

        /// <summary>
        /// How many of the thing fit in one cell.
        /// </summary>
        public int MaxQuantity => Items.Instance.GetStackSize(Value);

        public string Placement => Items.Instance.GetOrNull(Value)?.Placement;

        public int Durability => Items.Instance.GetOrNull(Value)?.Durability ?? 0;

        public ThingUse Use => Items.Instance.GetOrNull(Value)?.Use ?? ThingUse.None;

        public ThingUse Uses => Use;

        /// <summary>
        /// The thing's name as the views show it: its uid.
        /// </summary>
        public string Name => Value;

        public Item CachedItem => Items.Instance.GetOrNull(Value);
    }
}
