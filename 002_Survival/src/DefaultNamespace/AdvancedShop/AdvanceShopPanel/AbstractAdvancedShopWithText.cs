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

		public void SetDescription(string description, string header) => SetTexts(header, description);

		/// <summary>
		/// The header alone; its kind (lode type) does not change the text.
		/// </summary>
		public void SetHeader(string header, string lodeType) => _headerText.text = header;
	}
}
