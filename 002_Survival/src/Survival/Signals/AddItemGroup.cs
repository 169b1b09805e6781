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

        /// <summary>
        /// Sends the amount of the item of the uid, the given number of times (the group is the
        /// item's own kind).
        /// </summary>
        public void Dispatch(Things.Enums.ThingGroup group, string uid, int amount, int times)
        {
            var sender = Sender();
            for (var i = 0; i < times; i++)
                sender.AddItem(uid, amount);
            sender.Send();
        }
    }
}
