/*
 * Formats a size number as two-decimal text followed by a unit label.
 */
using System.Collections.Generic;

namespace AssetBundleLoader.ProgressView
{
	public static class DownloadUtils
	{
		/// <summary>
		/// The labels fit a size counted in kilobytes: 2048 gives "2.00 MB" and 500 gives "500.00
		/// KB", while zero or a negative size gives "0.00 KB".
		/// </summary>
		public static string SizeToString(float size)
		{
			if (size > 1024f * 1024f)
			{
				return (size / 1024f / 1024f).ToString("0.00 ") + DownloadUtils.SizesLocale[2];
			}
			if (size > 1024f)
			{
				return (size / 1024f).ToString("0.00 ") + DownloadUtils.SizesLocale[1];
			}
			if (size > 0f)
			{
				return size.ToString("0.00 ") + DownloadUtils.SizesLocale[0];
			}
			return "0.00 KB";
		}

		private static readonly List<string> SizesLocale = new List<string> { "KB", "MB", "GB" };
	}
}
