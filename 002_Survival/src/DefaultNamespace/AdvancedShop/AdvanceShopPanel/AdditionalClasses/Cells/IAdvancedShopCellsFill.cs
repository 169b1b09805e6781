/*
 * Contract for a filler tied to one cell type, which takes a single shop cell value.
 */
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells
{
    public interface IAdvancedShopCellsFill
    {
        AdvancedShopCellType Type { get; }
        void SetItemsFromLootBox(AdvancedShopCellValue cell);
    }
}
