using UnityEngine;
using UnityEngine.UI;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel
{
	/// <summary>
	/// Cell variant with a header and a description text.
	/// </summary>
	public class AbstractAdvancedShopWithText : AbstractAdvancedShopCell
	{
		[SerializeField] private Text _headerText;
		[SerializeField] private Text _descriptionText;

		public void SetTexts(string header, string description)
		{
			_headerText.text = header;
			_descriptionText.text = description;
		}
	}
}
