using Acme.Gui.Abstractions;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells;
using UnityEngine;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel
{
    /// <summary>
    /// Panel root that holds the rubric list and the cell area of the shop.
    /// </summary>
    public class AdvancedShopPanelView : AbstractPanel
    {
        public AdvancedShopRubrics Rubrics;
        public AdvancedShopCells Cells;
        
    }
}
