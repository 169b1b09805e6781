namespace DefaultNamespace.AdvancedShop.AdvancedShopMailPanel.Filters
{
	public static class AdvancedShopFilterHelper
	{
		/// <summary>
		/// A filter's uid, its name; the buttons look its text up by it.
		/// </summary>
		public static string GetUid(AdvancedShopFilterName name) => name.ToString();

		/// <summary>
		/// The pocket a filter shows (a message's PocketType): the filters before Decoration, in their order.
		/// </summary>
		public static AdvancedShopFilterName GetMessageFilterByFilterName(AdvancedShopFilterName name) => name;
	}
}
