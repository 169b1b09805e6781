using System.Collections.Generic;
using System.Linq;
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
        /// Adds the items (each with its amount); the receipt tells which went in.
        /// </summary>
        public Receipt Process(List<Item> items)
        {
            var group = new ItemsForAdd(new List<Item>(items));
            group.Quantity.Clear();
            group.Quantity.AddRange(items.ConvertAll(x => x.Amount));
            Invoke(group);
            return new Receipt { AddedItems = group.IsFinish ? items : new List<Item>() };
        }

        /// <summary>
        /// Adds one of the item with that uid.
        /// </summary>
        public void Invoke(string uid) => Sender().AddItem(uid, 1).Send();

        public class Receipt
        {
            public List<Item> AddedItems;

            public void DoOnReceive(System.Action<Receipt> onReceive) => onReceive(this);
        }

        /// <summary>
        /// Sends the items by uid and count; what comes back is what went in (each item with the count given).
        /// </summary>
        public ItemsForAdd Dispatch(Dictionary<string, int> items)
        {
            var group = new ItemsForAdd();
            foreach (var item in items)
            {
                var thing = ThingsFactory.CreateItem(item.Key);
                if (thing == null)
                    continue;
                group.Items.Add(thing);
                group.Quantity.Add(item.Value);
            }
            var asked = group.Items.Select((item, i) => (item, group.Quantity[i])).ToList();
            Invoke(group);
            var given = new ItemsForAdd();
            foreach (var (item, quantity) in asked)
            {
                var index = group.Items.IndexOf(item);
                var left = index < 0 ? 0 : group.Quantity[index];
                if (quantity - left <= 0)
                    continue;
                given.Items.Add(item);
                given.Quantity.Add(quantity - left);
            }
            return given;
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

        /// <summary>
        /// Sends the group.
        /// </summary>
        public void Handle(ItemsForAdd group) => Invoke(group);

        /// <summary>
        /// Adds the item; onAdded is told whether it all went in.
        /// </summary>
        public void Execute(ItemForAdd item, System.Action<bool> onAdded)
        {
            var group = new ItemsForAdd(item.Uid, item.Count);
            Invoke(group);
            onAdded?.Invoke(group.IsFinish);
        }

        /// <summary>
        /// Hears the dublons the player lacks, to offer a video or the premium for them.
        /// </summary>
        private System.Action<int> _appWall;

        public void Add(System.Action<int> onAppWall) => _appWall += onAppWall;

        public void Remove(System.Action<int> onAppWall) => _appWall -= onAppWall;
    }
}
