/*
 * Places 3 or 4 items in a five-slot big cell by a fixed slot order, and leaves every other case
 * to the base class.
 */
using System.Collections.Generic;
using Survival.Controllers;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells.Work
{
    public class AdvancedShopBigCell : AbstractAdvancedShopNormalCell
    {
        private readonly List<int> _setForSlots3 = new() { 2, 0, 1 };
        private readonly List<int> _setForSlots4 = new() { 2, 3, 1, 0 };

        public override void SetSlots(List<ItemForAdd> items)
        {
            if (items.Count == 3 && SlotsView.Slots.Count == 5)
            {
                SetUnusualSlots(items, _setForSlots3);
            }
            else if (items.Count == 4 && SlotsView.Slots.Count == 5)
            {
                SetUnusualSlots(items, _setForSlots4);
            }
            else
            {
                base.SetSlots(items);
            }
        }

        /// <summary>
        /// Each slot k ends up with items[k]. With set {2, 0, 1}, slot 2 gets items[2], then slot 0
        /// gets items[0] and slot 1 gets items[1]. Only items.Count slots are shown first.
        /// </summary>
        private void SetUnusualSlots(List<ItemForAdd> items, List<int> set)
        {
            SlotsView.ShowSlots(items.Count);
            SlotsView.Slots[2].SetAdditionalItem(items[set[0]]);

            for (var i = 1; i < items.Count; i++)
            {
                SlotsView.Slots[set[i]].SetAdditionalItem(items[set[i]]);                
            }
        }
    }
}
