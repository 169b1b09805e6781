/*
 * Partial data holder for what a shop cell displays: price texts, a discount number, header,
 * description, icon and the items it grants.
 */
using System.Collections.Generic;
using Survival.Controllers;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data
{
    public partial class AdditionalCellData
    {
        public string Price;
        public string OldPrice;
        public int Discount;
        public string Header;
        public string Description;
        public Sprite Icon;
        public List<ItemForAdd> Items;
    }
}
