/*
 * Fills a Funded cell's items from the funded box config that shares the cell's UniqueValue. It
 * turns each non-empty cell of the box's main container into an item with its count.
 */
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using DefaultNamespace.ModernShop.FundedBox;
using Survival.Controllers;
using System.Collections.Generic;
using System.Linq;
using Containers.Models;
using Zenject;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells
{
    public class AdvancedShopCellsFillFundedBox : IAdvancedShopCellsFill
    {
        private readonly FundedBoxContainer _fundedBoxContainer;

        public AdvancedShopCellType Type => AdvancedShopCellType.Funded;

        public void SetItemsFromLootBox(AdvancedShopCellValue cell)
        {
            var fundedBox = _fundedBoxContainer.GetConfigById(cell.UniqueValue);
            cell.Items = GetItems(fundedBox.Container.Main.Cells);
        }
        
        private List<ItemForAdd> GetItems(Cell[] cells)
        {
            var items = new List<ItemForAdd>();
            // Empty cells are skipped, so the item list may be shorter than the container.
            foreach (var item in cells.Where(v => !v.IsEmpty()))
            {
                var itemController = new ItemForAdd(item.Item.Name, item.Count);
                // A fresh item is built from the first one's uid, count, chance and activate flag.
                items.Add(new ItemForAdd(itemController.Uid, itemController.Count,
                    itemController.Chance, itemController.ActivateOnAdd));
            }
            return items;
        }
    }
}
