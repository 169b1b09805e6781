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
        public ContainerItem[] Cells;

        /// <summary>
        /// How many items the group holds.
        /// </summary>
        public int Count => Items.Count;

        /// <summary>
        /// The items go as one group (a purchase's or a reward's) rather than one by one.
        /// </summary>
        public bool Group;
    }
}
