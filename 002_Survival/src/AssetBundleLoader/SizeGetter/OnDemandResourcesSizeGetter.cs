/*
 * An IFileSizeGetter that reports the size held in _size through GetSize.
 */
using System;

namespace AssetBundleLoader.SizeGetter
{
	public class OnDemandResourcesSizeGetter : IFileSizeGetter
	{
		public void StartRequestSize(string url)
		{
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
