/*
 * A shop cell derived from ModernShopBaseCellView that overrides Set(Data) and holds serialized
 * references to an icon, a button label and a button image.
 */
using DefaultNamespace.ModernShop;
using UnityEngine;
using UnityEngine.UI;

namespace ModernShop.Cells;

public class ModernShopAppwallCellView : ModernShopBaseCellView
{
	[SerializeField]
	private Image _icon;

	[SerializeField]
	private Text _buttonText;

	[SerializeField]
	private Image _imageButton;

	protected override void Set(Data data)
    {
		return;
	}

	public ModernShopAppwallCellView()
    {
		return;
	}
}
