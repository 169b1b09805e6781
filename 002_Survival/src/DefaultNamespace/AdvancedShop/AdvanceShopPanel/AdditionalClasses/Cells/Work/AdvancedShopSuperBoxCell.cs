/*
 * An empty shop cell kind that uses AbstractAdvancedShopCell's behavior unchanged.
 */
namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalClasses.Cells.Work
{
    public class AdvancedShopSuperBoxCell : AbstractAdvancedShopCell
    {
    }
}
