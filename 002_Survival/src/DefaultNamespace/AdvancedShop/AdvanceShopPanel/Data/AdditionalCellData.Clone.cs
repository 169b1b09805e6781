using System.Collections.Generic;
using Survival.Controllers;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data
{
    public partial class AdditionalCellData
    {
        /// <summary>
        /// Copies every value of the other data into this one; the item list is copied, not
        /// shared.
        /// </summary>
        public void Clone(AdditionalCellData value)
        {
            if (value == null)
                return;
            Price = value.Price;
            OldPrice = value.OldPrice;
            Discount = value.Discount;
            Header = value.Header;
            Description = value.Description;
            Icon = value.Icon;
            Items = value.Items == null ? null : new List<ItemForAdd>(value.Items);
        }
    }
}
