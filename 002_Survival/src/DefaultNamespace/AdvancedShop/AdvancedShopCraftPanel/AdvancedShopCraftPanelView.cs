/*
 * Fills the panel with one rubric's cells and forwards cell buy presses to a caller-supplied
 * handler.
 */
using System;
using Acme.Gui.Abstractions;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvancedShopCraftPanel
{
    public class AdvancedShopCraftPanelView : AbstractPanel
    {
        [SerializeField] private AdvancedShopCells _cellsCreator;
        
        public void Create(AdvancedShopRubricValue rubric)
        {
            // Clearing first keeps repeated calls from stacking old cells.
            _cellsCreator.Clear();
            _cellsCreator.SetCells(rubric.Uid, rubric.Cells);
        }

        public void ListenCells(Action<string> onBuy)
        {
            _cellsCreator.ListenCells(onBuy);
        }
    }
}
