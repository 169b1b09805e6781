using System;
using Acme.Localization.Controllers;
using Acme.Market;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.Data
{
	/// <summary>
	/// A text of a craft shop cell: its key, and the text localized from it.
	/// </summary>
	[Serializable]
	public class AdvancedShopCellText
	{
		public string Key;
		[NonSerialized] public string Text;

		public void Localize(LocalizationManager localization) => Text = string.IsNullOrEmpty(Key) ? Key : localization.Get(Key);
	}

	/// <summary>
	/// The product a craft shop cell sells: its uid, and its header and price once localized.
	/// </summary>
	[Serializable]
	public class AdvancedShopCellProduct
	{
		public string Uid;
		[NonSerialized] public string Header;
		[NonSerialized] public string Price;

		/// <summary>
		/// A uid the product list lacks keeps its texts empty.
		/// </summary>
		public void TryLocalize(IAPsDataBase iaPs, LocalizationManager localization)
		{
			var iap = iaPs.GetMarketUid(Uid);
			if (iap == null) return;
			Header = localization.Get(iap.Header ?? Uid);
			Price = iap.Price;
		}
	}
}
