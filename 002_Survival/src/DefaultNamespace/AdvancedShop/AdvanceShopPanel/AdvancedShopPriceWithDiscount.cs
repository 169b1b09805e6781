/*
 * Fills a price block. With no discount it shows the plain price. With a discount it fills the old
 * price, new price and percentage texts and hides the plain price.
 */
using Survival;
using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel
{
	public class AdvancedShopPriceWithDiscount : MonoBehaviour
	{
		[SerializeField] private Text _priceText;
		[SerializeField] private Text _oldPriceText;
		[SerializeField] private Text _newPriceText;
		[SerializeField] private Text _discountText;


		public void Set(string price, string oldPrice = null, int discount = 0)
		{
			price = price.EasyUnitConvert();
			if (oldPrice != null)
				oldPrice = oldPrice.EasyUnitConvert();

			// Non-short-circuit OR. Example: oldPrice "500" and discount 20 hide the plain price
			// and show the discount text. Discount 0 shows the plain price whatever oldPrice is.
			_priceText.SetActive(oldPrice == null | discount == 0);
			_discountText.SetActive(discount != 0);

			_priceText.text = price;
			if (discount != 0)
			{
				_oldPriceText.text = oldPrice;
				_newPriceText.text = price;
				// Builds the label by replacing the "%d" marker: discount 20 gives "20%".
				_discountText.text = "%d%".Replace("%d", discount.ToString());
			}
		}
	}
}
