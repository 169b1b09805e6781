/*
 * A shop cell that adds two texts to the base cell: a coin count, formatted by EasyUnitConvert,
 * and a free top line.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel
{
	public class AbstractAdvancedShopCoinsCell : AbstractAdvancedShopCell
	{
		[SerializeField] private Text _coinsQuantity;
		public void SetQuantityCoins(int coins) => _coinsQuantity.text = coins.EasyUnitConvert();

		[SerializeField] private Text _topText;

		public void SetTopText(string text) => _topText.text = text;
	}
}
