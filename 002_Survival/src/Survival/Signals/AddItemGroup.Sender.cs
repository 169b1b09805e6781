/*
 * Builds a group of items one call at a time and fires it through the AddItemGroup signal. AddItem
 * and AddBackpack fill the sender's group and return the sender for chaining; Send passes that
 * group to the signal. Items and Quantity grow together, index for index.
 */
using Survival.Controllers;
using Things.Models;

namespace Survival.Signals
{
    public partial class AddItemGroup
    {
        /// <summary>Starts a group to send: AddItem and AddBackpack fill it, Send fires it.</summary>
        /// <summary>An unknown item uid adds nothing to the group.</summary>
        public GroupSender Sender() => new GroupSender(this);

        public class GroupSender
        {
            private readonly AddItemGroup _signal;
            private readonly ItemsForAdd _group = new ItemsForAdd();

            public GroupSender(AddItemGroup signal)
            {
                _signal = signal;
            }

            public GroupSender AddItem(string uid, int amount)
            {
                var item = ThingsFactory.CreateItem(uid);
                // A uid the factory cannot make adds nothing to either list, so the two stay
                // aligned.
                if (item == null)
                    return this;
                item.Amount = amount;
                _group.Items.Add(item);
                _group.Quantity.Add(amount);
                return this;
            }

            public GroupSender AddBackpack()
            {
                _group.IncludeMinersBackpack = true;
                return this;
            }

            /// <summary>
            /// Each call passes the same group instance, with everything added so far.
            /// </summary>
            public void Send() => _signal.Invoke(_group);
        }
    }
}
