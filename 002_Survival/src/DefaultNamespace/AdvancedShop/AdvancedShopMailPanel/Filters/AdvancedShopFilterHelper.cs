namespace DefaultNamespace.AdvancedShop.AdvancedShopMailPanel.Filters
{
	public static class AdvancedShopFilterHelper
	{
		/// <summary>
		/// The localization key of a filter's name, e.g. "UI.Store.Mail.Filter.Weapon".
		/// </summary>
		public static string GetUid(AdvancedShopFilterName name) => $"UI.Store.Mail.Filter.{name}";
	}
}
