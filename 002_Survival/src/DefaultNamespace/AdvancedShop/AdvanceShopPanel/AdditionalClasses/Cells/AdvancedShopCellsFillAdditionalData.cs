/*
 * Prepares every shop cell value at start-up by flattening the variants of all advanced content
 * into one list and filling each value. For each value it fills items, then loot-box items and
 * icon, texts and prices, in that order. Texts depend on the item count, so they must follow the
 * item steps. Texts are refilled whenever the language changes or the level rises, and Dispose
 * removes both listeners.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Localization.Signals;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using Survival.Controllers;
using Survival.Signals;
using Things.Models;
using Zenject;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells
{
    public class AdvancedShopCellsFillAdditionalData : IInitializable, IDisposable
    {
        private readonly Acme.Market.IAPsDataBase _iaPs;
        private readonly Acme.Localization.Controllers.LocalizationManager _localization;
        private readonly Items _items;
        private readonly List<IAdvancedShopCellsFill> _cellsFillList;
        
        private readonly DefaultNamespace.AdvancedShop.AdvancedShopWorker.AdvancedShopHelper _shopHelper;
        private readonly AdvancedShopData _advancedShopData;
        
        private readonly LocalizationSignal.OnLanguageChanged _languageChanged;
        private readonly LevelUpSignal _levelUpSignal;

        private readonly List<AdvancedShopCellValue> _cells = new List<AdvancedShopCellValue>();

        public void Initialize()
        {
            _cells.AddRange(_shopHelper.all_advanced_content.Select(x => x.variants)
                .SelectMany(x => x));
            // The order matters: SetIcon may replace Items and change Type, and SetText reads
            // both.
            _cells.ForEach(FillCell);
            
            _languageChanged.Listen(SetTexts);
            _levelUpSignal.Listen(OnLevelUp);
        }

        private void FillCell(AdvancedShopCellValue cell)
        {
            if (cell.Type != AdvancedShopCellType.SmallCoins && cell.Type != AdvancedShopCellType.HorizontalThread &&
                cell.Type != AdvancedShopCellType.HorizontalVideo)
            {
                FillItems(cell);
            }

            SetIcon(cell);
            SetText(cell);
            SetPrice(cell);
        }
        private void FillItems(AdvancedShopCellValue cell)
        {
            // The item count comes from the localization int "{UniqueValue}_itemsCount". For
            // example, 3 gives X_Item0 to X_Item2, 0 gives an empty list, and a negative count
            // makes Enumerable.Range throw.
            cell.Items = Enumerable.Range(0, _localization.GetInt($"{cell.UniqueValue}_itemsCount"))
                .Select(i => new ItemForAdd($"{cell.UniqueValue}_Item{i}")).ToList();
            
            FillIcons(cell.Items);
        }
        
        private void FillIcons(List<ItemForAdd> items)
        {
            // Only the first five items get an icon, and any uid listed in _items.Needs is
            // skipped.
            var count = items.Count >= 5 ? 5 : items.Count;
            
            for (var i = 0; i < count; i++)
            {
                var item = items[i];

                if (!_items.Needs.Contains(item.Uid))
                {
                    item.AddView("Icon", _shopHelper.GetIconSprite(item.Uid));
                }
            }
        }
        
        private void SetIcon(AdvancedShopCellValue cell)
        {
            if (cell.Type != AdvancedShopCellType.SmallCoins)
            {
                // A value matching a funded box by IapId is filled by the Funded strategy and
                // retyped to Funded. Because of that, SetText later treats it as a text-bearing
                // type.
                if (_advancedShopData.FundedBoxes.ToList().Any(x => x.IapId == cell.UniqueValue))
                {
                    _cellsFillList.Find(x => x.Type == AdvancedShopCellType.Funded).SetItemsFromLootBox(cell);
                    cell.Type = AdvancedShopCellType.Funded;
                }
                else
                {
                    // Picks the first strategy whose type name appears in the value's Uid, so list
                    // order decides ties. If none match, First throws.
                    _cellsFillList.First(x => cell.Uid.Contains(x.Type.ToString())).SetItemsFromLootBox(cell);
                }
            }
        }
        
        private void SetTexts()
        {
            foreach (var cell in _cells)
            {
                SetText(cell);
            }
        }
        private void SetText(AdvancedShopCellValue cell)
        {
            if (cell.Type != AdvancedShopCellType.SmallCoins && cell.Type != AdvancedShopCellType.HorizontalThread && cell.Type != AdvancedShopCellType.HorizontalVideo)
            {
                SetHeaderAndDescr(cell);
            }
        }
        
        private void SetHeaderAndDescr(AdvancedShopCellValue cell)
        {
            cell.Header = _localization.GetStr($"{cell.UniqueValue}_header");

            // The description is set only when the "_0_description" key exists. A single item uses
            // that fixed text, and more items draw a random one from "_description".
            if (_localization.Has($"{cell.UniqueValue}_0_description"))
            {
                cell.Description = cell.Items.Count == 1
                    ? _localization.GetStr($"{cell.UniqueValue}_0_description")
                    : _localization.GetRand($"{cell.UniqueValue}_description");
            }
        }
        
        private void SetPrice(AdvancedShopCellValue cell)
        {
            var iap = _iaPs.GetProductById(cell.UniqueValue);
            cell.Price = _localization.GetTextPrice(iap.SignedPrice);
            // OldPrice is formatted for every non-SmallCoins value, and for SmallCoins only when
            // it already holds text.
            if (!string.IsNullOrEmpty(cell.OldPrice) || cell.Type != AdvancedShopCellType.SmallCoins)
            {
                cell.OldPrice = _localization.GetTextPrice(cell.OldPrice);
            }
        }
        private void OnLevelUp(int level)
        {
            SetTexts();
        }
        
        public void Dispose()
        {
            _languageChanged.Remove(SetTexts);
            _levelUpSignal.Remove(OnLevelUp);
        }
    }
}
