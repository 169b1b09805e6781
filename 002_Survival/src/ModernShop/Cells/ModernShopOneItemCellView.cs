/*
 * A bordered shop cell that overrides Set(Data), holds one serialized icon Image and inherits its
 * border from ModernShopCellWithBorder.
 */
using DefaultNamespace.ModernShop;
using UnityEngine;
using UnityEngine.UI;

namespace ModernShop.Cells;

public class ModernShopOneItemCellView : ModernShopCellWithBorder
{
	[SerializeField]
	private Image _icon;

	protected override void Set(Data data)
    {
		return;
	}

	public ModernShopOneItemCellView()
    {
		return;
	}
}
