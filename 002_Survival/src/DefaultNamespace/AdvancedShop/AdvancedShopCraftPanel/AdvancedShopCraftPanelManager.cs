/*
 * Shows one free rubric of the shop. ShowTab closes any open panel and finds the rubric by name in
 * the shop data. It then localizes each cell's product, resource type and bonus in place and hands
 * the rubric to the view, which rebuilds its cells. Listen registers a no-op handler, so buy
 * presses from these cells trigger nothing here.
 */
using System.Collections.Generic;
using Acme.Localization.Controllers;
using Acme.Market;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using DefaultNamespace.Survival.AdditionalPanel;
using Survival.Interfaces;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvancedShopCraftPanel
{
    public class AdvancedShopCraftPanelManager : AbstractPanelManager, ICrafting
    {
        private readonly AdvancedShopCraftPanelView _view;
        private readonly AdvancedShopData _advancedShopData;
        private readonly AdvancedShopPanelManager _advancedShopPanelManager;
        private readonly LocalizationManager _localization;
        private readonly IAPsDataBase _iaPs;

        public override string Uid { get; } = AdvancedShopCraftPanelTab.TabName;

        public override void Listen()
        {
            _view.ListenCells(_ => {});
        }

        public void ShowTab(string tab)
        {
            TryClose();

            // Find gives null when no rubric has that name, and the next line then throws.
            var cells = _advancedShopData.FreeRubrics.Find(x => x.Rubric == tab);
            Localize(cells.Cells);
            _view.Create(cells);
        }

        private void Localize(List<AdvancedShopCellValue> cells)
        {
            foreach (var cell in cells)
            {
                // Localization writes into the shared shop data each time the tab is shown.
                cell.Product.TryLocalize(_iaPs, _localization);
                cell.ResourceType.Localize(_localization);
                cell.Bonus.Localize(_localization);
            }
        }

        /// <summary>
        /// Closes the panel when it is open.
        /// </summary>
        public void Close() => TryClose();
    }
}
