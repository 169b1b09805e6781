using System.Collections.Generic;
using Survival.Controllers;
using Things.Models;

namespace Survival.Signals
{
    /// <summary>
    /// Adds a group of items to the player's containers.
    /// </summary>
    public partial class AddItemGroup : Signal<ItemsForAdd>
    {
        /// <summary>
        /// Sends one of the item; the group comes back with IsFinish set when it all went in.
        /// </summary>
        public ItemsForAdd Dispatch(Item item)
        {
            var group = new ItemsForAdd(new List<Item> { item });
            Invoke(group);
            return group;
        }
    }
}
