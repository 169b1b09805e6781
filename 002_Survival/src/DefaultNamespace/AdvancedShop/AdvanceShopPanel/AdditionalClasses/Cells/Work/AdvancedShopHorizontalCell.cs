/*
 * A normal cell type with no behaviour of its own.
 */
using Survival.Controllers;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells.Work
{
    public class AdvancedShopHorizontalCell : AbstractAdvancedShopNormalCell
    {
    }
}
