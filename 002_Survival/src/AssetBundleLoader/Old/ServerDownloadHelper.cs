/*
 * Extends DownloadHelper to fetch a set of files from one URL folder into one local folder,
 * building each file's URL and local path by appending its name.
 */
using UnityEngine;

namespace AssetBundleLoader.Old
{
	public class ServerDownloadHelper : DownloadHelper
	{
		private readonly string _urlFolder;
		private readonly string _pathFolder;

		public ServerDownloadHelper(string urlFolder, string pathFolder)
		{
				Debug.Log($"Application streaming path: <{pathFolder}>");
			_urlFolder = urlFolder;
			_pathFolder = pathFolder;

			// Only the URL gets a trailing slash; pathFolder is concatenated as given, so it needs
			// its own separator at the end.
			if (!_urlFolder.EndsWith("/"))
				_urlFolder += "/";
		}

		/// <summary>
		/// Queues one download per name and returns this for chaining.
		/// </summary>
		public DownloadHelper DownloadFiles(string[] names)
		{
			int length = names.Length;
			for(int i = 0; i < length; i++)
				DownloadFile(GetFullUrl(names[i]), GetFullPath(names[i]));

			return this;
		}

		private string GetFullUrl(string fileName)
		{
			Debug.LogWarning($"Called full url: <{_urlFolder}{fileName}>");
			return _urlFolder + fileName;
		}

		private string GetFullPath(string fileName)
		{
			return _pathFolder + fileName;
		}
	}
}
