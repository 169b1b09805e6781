using System;
using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Signals;
using Zenject;

namespace Things.Controllers
{
    /// <summary>
    /// Puts each group of items that AddItemGroup sends into the player's backpack, telling the HUD's
    /// console what came in. What doesn't fit stays in the group, and the group is marked finished
    /// only when everything went in.
    /// </summary>
    public class InventoryManager : IInitializable, IDisposable
    {
        private readonly AddItemGroup _addItemGroup;
        private readonly AddItemMessage _addItemMessage;
        private readonly DiContainer _di;

        /// <summary>
        /// The player's backpacks are taken when the first items come, after the player is loaded.
        /// </summary>
        private PlayerBackpacksManager Backpacks => _di.Resolve<PlayerBackpacksManager>();

        public void Initialize()
        {
            _addItemGroup.Listen(OnAddItems);
        }

        public void Dispose()
        {
            _addItemGroup.Unlisten(OnAddItems);
        }

        private void OnAddItems(ItemsForAdd group)
        {
            var backpack = Backpacks.GetLargeBackpack();
            for (var i = 0; i < group.Items.Count; i++)
            {
                var item = group.Items[i];
                var count = group.Quantity[i];
                var fit = Math.Min(count, backpack.GetFitAmount(item.Uid, count));
                if (fit > 0)
                {
                    backpack.Put(item.Uid, fit, item.Durability);
                    _addItemMessage.Fire(item.Uid, fit);
                }
                group.Quantity[i] = count - fit;
            }

            // The group keeps only what is left over.
            for (var i = group.Items.Count - 1; i >= 0; i--)
            {
                if (group.Quantity[i] > 0) continue;
                group.Items.RemoveAt(i);
                group.Quantity.RemoveAt(i);
            }

            group.IsFinish = group.Items.Count == 0;
        }
    }
}
