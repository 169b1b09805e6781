using Survival.Controllers;

namespace Survival.Signals
{
    /// <summary>
    /// A group of items to add, gathered from other groups.
    /// </summary>
    public class GroupItems : ItemsForAdd
    {
        public GroupItems AddGroup(bool group, ItemsForAdd items)
        {
            Group |= group;
            Items.AddRange(items.Items);
            Quantity.AddRange(items.Quantity);
            return this;
        }
    }
}
