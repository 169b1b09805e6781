/*
 * A ModernShopBigCellView subclass that adds only a public constructor.
 */
using DefaultNamespace.ModernShop;

namespace ModernShop.Cells;

public class ModernShopLootboxCellView : ModernShopBigCellView
{
	public ModernShopLootboxCellView()
    {
		return;
	}
}
