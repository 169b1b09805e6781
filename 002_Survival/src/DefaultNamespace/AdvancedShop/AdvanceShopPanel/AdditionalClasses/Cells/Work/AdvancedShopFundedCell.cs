/*
 * A loot box cell that puts every item in a slot, up to five, and hides its price parent instead
 * of showing a price.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Survival.Controllers;
using Zenject;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells.Work
{
    public class AdvancedShopFundedCell : AdvancedShopLootBoxCell
    {
        public override void SetSlots(List<ItemForAdd> items)
        {
            SetSlotsWithAdditionalCount(items, items.Count);
        }

        public override void SetPrice(string price, string oldPrice = null, int discount = 0)
        {
            Parend.gameObject.SetActive(false);
        }
    }
}
