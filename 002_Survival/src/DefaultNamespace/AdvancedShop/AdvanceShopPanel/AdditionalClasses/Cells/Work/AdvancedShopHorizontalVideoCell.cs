/*
 * A text cell type with no behaviour of its own.
 */
namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells.Work
{
    public class AdvancedShopHorizontalVideoCell : AbstractAdvancedShopWithText
    {
    }
}
