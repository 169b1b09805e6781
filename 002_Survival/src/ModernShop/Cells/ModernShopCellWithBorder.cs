/*
 * Abstract base for shop cells that keep a serialized border GameObject, reachable from subclasses
 * and switched through SetBorder.
 */
using DefaultNamespace.ModernShop;
using UnityEngine;

namespace ModernShop.Cells;

public abstract class ModernShopCellWithBorder : ModernShopBaseCellView
{
	[SerializeField]
	protected GameObject _border;

	public void SetBorder(bool enable)
    {
		return;
	}

	protected ModernShopCellWithBorder()
    {
		return;
	}
}
