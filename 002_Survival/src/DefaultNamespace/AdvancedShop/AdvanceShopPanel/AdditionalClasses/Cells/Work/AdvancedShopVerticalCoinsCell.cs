/*
 * An empty coins cell kind that uses AbstractAdvancedShopCoinsCell's behavior unchanged.
 */
namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells.Work
{
    public class AdvancedShopVerticalCoinsCell : AbstractAdvancedShopCoinsCell
    {
 
    }
}
