/*
 * Shows loot box items in slots and puts a "+N" label for the items that do not fit. One item uses
 * a single slot. Otherwise five slots are shown but only four are filled, and the rest are
 * counted.
 */
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using Survival.Controllers;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells.Work
{
    public class AdvancedShopLootBoxCell : AbstractAdvancedShopNormalCell
    {
        [SerializeField] private Text _additionalItemsCountText;

        public override void SetSlots(List<ItemForAdd> items)
        {
            if (items.Count == 1)
            {
                SetSlotsWithAdditionalCount(items, items.Count);
            }
            else
            {
                SlotsView.ShowSlots(5);
                SetSlotsWithAdditionalCount(items, 4);               
            }
        }
        protected void SetSlotsWithAdditionalCount(List<ItemForAdd> items, int cellsCount)
        {
            // The count is capped at five and at the item count. For 7 items filled into 4 slots,
            // 4 slots are set and the label reads "+3".
            cellsCount = cellsCount > 5 ? 5 : cellsCount;
            if (cellsCount > items.Count)
                cellsCount = items.Count;
            for (var i = 0; i < cellsCount; i++)
            {
                SlotsView.Slots[i].SetAdditionalItem(items[i]);
            }

            SetAdditionalItemsCount(items.Count - cellsCount);
        }

        private void SetAdditionalItemsCount(int count)
        {
            // A zero remainder leaves the label's current text unchanged.
            if (count != 0)
            {
                _additionalItemsCountText.text = "+" + count;
            }
        }
    }
}
