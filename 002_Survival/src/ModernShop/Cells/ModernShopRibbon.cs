/*
 * A ribbon component with a Set(TypeRibbon) entry point, a Zenject-injected ModernShopData and
 * private Image and Text fields.
 */
using DefaultNamespace.ModernShop;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace ModernShop.Cells;

public class ModernShopRibbon : MonoBehaviour
{
	[Inject]
	private ModernShopData _data;

	private Image _image;

	private Text _text;

	public void Set(TypeRibbon typeRibbon)
    {
		return;
	}
}
