/*
 * A one-item shop cell subclass that adds only a public constructor.
 */
namespace ModernShop.Cells;

public class ModernShopFundedBoxCellView : ModernShopOneItemCellView
{
	public ModernShopFundedBoxCellView()
    {
		return;
	}
}
