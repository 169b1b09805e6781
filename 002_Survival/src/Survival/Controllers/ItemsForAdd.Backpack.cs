namespace Survival.Controllers
{
    public partial class ItemsForAdd
    {
        /// <summary>The group also gives the miner's backpack.</summary>
        public bool IncludeMinersBackpack;

        /// <summary>Set by the containers that take the group when every item went in.</summary>
        public bool IsFinish;

        /// <summary>The container the group is taken from, and its cells.</summary>
        public Containers.Controllers.StackContainer Container;
        public Containers.Models.Cell[] Cells;

        /// <summary>
        /// How many items the group holds.
        /// </summary>
        public int Count => Items.Count;

        /// <summary>
        /// The items go as one group (a purchase's or a reward's) rather than one by one.
        /// </summary>
        public bool Group;

        /// <summary>
        /// Where the group is laid (a drop of it).
        /// </summary>
        public UnityEngine.Vector3 Position;
        public UnityEngine.Quaternion Rotation;

        /// <summary>
        /// Each item with its count (the filter, of the containers that may take them, is not kept).
        /// </summary>
        public ItemsForAdd(System.Collections.Generic.List<ItemForAdd> items, System.Func<object, object, bool> filter) : this(items)
        {
        }

        /// <summary>
        /// Each item by its place in the group.
        /// </summary>
        public System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<int, Things.Models.Item>> Pairs =>
            System.Linq.Enumerable.Select(Items, (item, i) => new System.Collections.Generic.KeyValuePair<int, Things.Models.Item>(i, item));
    }
}
