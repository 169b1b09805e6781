/*
 * Fills Big cells from loot box data looked up by the cell's UniqueValue. LootBoxItems throws when
 * the box is missing or has no entries, and it filters entries for display. For a purchase, it
 * also builds a full list of things and counts, which it keeps until Clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using ModernShop.LootBox.Data;
using Survival.Controllers;
using Things.Enums;
using Things.Models;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells
{
    public class AdvancedShopFillLootBox : IAdvancedShopCellsFill
    {
        private readonly LootBoxItems _lootBoxItems;

        public AdvancedShopCellType Type => AdvancedShopCellType.Big;

        public void SetItemsFromLootBox(AdvancedShopCellValue cell)
        {
            cell.Items = _lootBoxItems.GetLootBoxItemsByUid(cell.UniqueValue);
        }
    }
    
    /// <summary>
    /// Resolves loot boxes by uid for display lists and for purchases.
    /// </summary>
    public class LootBoxItems
    {
        private readonly LootBoxes _lootBoxesData;
        private readonly Things.Models.Items _items;

        public List<ItemForAdd> GetLootBoxItemsByUid(string iapUid)
        {
            return GetItems(GetLootBoxItems(iapUid));
        }
        
        private LootBoxModel GetLootBox(string iapUid)
        {
            var box = _lootBoxesData.List.FirstOrDefault(v => v.Uid == iapUid);
            if (box == null)
                throw new Exception("Лутбоксов с айди: " + iapUid + " - Нет");
            else
                return box;
        }
        private List<LootBoxModel.LootBoxItemEntry> GetLootBoxItems(string iapUid)
        {
            var boxItems = GetLootBox(iapUid).Items;
            if (boxItems.Count == 0)
                throw new Exception("В прайсе лутбокса с айди: " + iapUid + " - Нет содержимого");
            return boxItems;
        }
        private List<ItemForAdd> GetItems(List<LootBoxModel.LootBoxItemEntry> itemsContainer)
        {
            var items = new List<ItemForAdd>();
            foreach (var item in itemsContainer)
            {
                // An entry is dropped when _items.GetByType(entry.Chance) holds a thing whose Uid
                // equals the entry's Name.
                if (!_items.GetByType(item.Chance).Any(x => x.Uid == item.Name))
                    items.Add(item.ToItemForAdd());
            }
            return items;
        }

        /// <summary>
        /// Set by each GetItemsForPurchase call, replacing the previous result.
        /// </summary>
        private ItemsForAdd _lastItems;

        /// <summary>
        /// The things of the loot box of a purchase (the box under its uid), kept until Clear.
        /// </summary>
        public ItemsForAdd GetItemsForPurchase(string uid)
        {
            _lastItems = new ItemsForAdd();
            // Unlike the display list, every entry is included, each paired with its count at the
            // same index.
            foreach (var item in GetLootBoxItems(uid))
            {
                _lastItems.Items.Add(_items.Get(item.Name));
                _lastItems.Quantity.Add(item.Count);
            }
            return _lastItems;
        }

        public void Clear() => _lastItems = null;
    }
}
