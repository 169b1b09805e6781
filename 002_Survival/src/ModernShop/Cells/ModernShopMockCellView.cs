/*
 * A minimal shop cell that overrides Set(Data) and declares no fields.
 */
using DefaultNamespace.ModernShop;

namespace ModernShop.Cells;

public class ModernShopMockCellView : ModernShopBaseCellView
{
	protected override void Set(Data data)
    {
		return;
	}

	public ModernShopMockCellView()
    {
		return;
	}
}
