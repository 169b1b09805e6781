/*
 * Reads a bundle's size from a ScriptableLoader's bundle list, matched by the bundle name taken
 * from the URL. StartRequestSize must run before GetSize.
 */
using System;
using System.Linq;

namespace AssetBundleLoader.SizeGetter
{
	public class ScriptableFileSizeGetter : IFileSizeGetter
	{
		public void StartRequestSize(string url)
		{
			string bundleName = UrlUtils.GetBundleName(url);
			// First takes the earliest match and throws when no entry has this name.
			this._size = this._scriptable.AssetBundles.First((ResourcesController.ScriptableLoader.AssetBundleData x) => x.bundleName == bundleName).size;
		}

		public int GetSize()
		{
			return this._size;
		}

		public void Listen(Action<GetSizeState> getSizeProgressCallback)
		{
		}

		private readonly ResourcesController.ScriptableLoader _scriptable;

		private int _size;
	}
}
