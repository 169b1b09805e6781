/*
 * Fills a SmallCoins cell with one item made from the first reward of its market entry; only the
 * first reward is used.
 */
using System.Collections.Generic;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using Survival.Controllers;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells
{
    public class AdvancedShopCellsFillOrdinary : IAdvancedShopCellsFill
    {
        private readonly Acme.Market.IAPsDataBase _iaPs;

        public AdvancedShopCellType Type => AdvancedShopCellType.SmallCoins;
        
        public void SetItemsFromLootBox(AdvancedShopCellValue cell)
        {
            var iap = _iaPs.GetMarketUid(cell.UniqueValue);
            cell.Items = new List<ItemForAdd>() { new ItemForAdd(iap.Rewards[0].Name, iap.Rewards[0].Amount) };
        }
    }
}
