namespace AssetBundleLoader.SizeGetter
{
	public static class UrlUtils
	{
		/// <summary>
		/// The last part of the address, after its final '/': the bundle's file name.
		/// </summary>
		public static string GetBundleName(string url)
		{
			return url.Substring(url.LastIndexOf('/') + 1);
		}
	}
}
