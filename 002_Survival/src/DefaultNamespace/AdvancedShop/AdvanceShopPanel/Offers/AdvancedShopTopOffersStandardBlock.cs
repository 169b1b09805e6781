/*
 * A clickable offer block whose Type decides which prefab the view uses for an offer. Set stores
 * the offer value and fills the header and description from the localization manager, using the
 * offer uid with "_header" and "_description" suffixes. It then shows the offer's Icon on the
 * background image.
 */
using Acme.Localization.Controllers;
using DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers.Data;
using JetBrains.Annotations;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Offers
{
	public class AdvancedShopTopOffersStandardBlock : UISimpleButton
	{
		#region Inspector

		public AdvancedShopTopOfferType Type;

		[SerializeField] private Text _headerText;
		[SerializeField] private Text _descriptionText;
		[SerializeField] private Image _back;

		#endregion
		
		/// <summary>
		/// Public so the view's click handler can read the offer back when this block is clicked.
		/// </summary>
		public AdvancedShopTopOfferValue Value;
		[Inject, UsedImplicitly]
		private LocalizationManager _localization;
		
		public void Set(AdvancedShopTopOfferValue value)
		{
			Value = value;
			
			var header = _localization.GetLocalization(Value.Uid + "_header");
			var description = _localization.GetLocalization(Value.Uid + "_description");
			
			SetTexts(header, description);
			SetImage(Value.Icon);
		}
		
		private void SetTexts(string header, string description)
		{
			_headerText.text = header;
			_descriptionText.text = description;
		}
		
		private void SetImage(Sprite icon)
		{
			_back.sprite = icon;
		}
	}
}
