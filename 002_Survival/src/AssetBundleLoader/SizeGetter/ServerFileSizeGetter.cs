/*
 * A MonoBehaviour IFileSizeGetter that keeps a size, a state and a single listener given through
 * Listen. Every assignment to CurrentGetSizeState stores the new state and then calls
 * GetSizeProgressCallback.
 */
using System;
using System.Collections;
using UnityEngine;

namespace AssetBundleLoader.SizeGetter
{
	public class ServerFileSizeGetter : MonoBehaviour, IFileSizeGetter
	{
		private GetSizeState CurrentGetSizeState
		{
			get
			{
				return this._currentGetSizeState;
			}
			set
			{
				this._currentGetSizeState = value;
				this.GetSizeProgressCallback();
			}
		}

		private IEnumerator Refresh()
		{
			return null;
		}

		public void StartRequestSize(string url)
		{
		}

		public int GetSize()
		{
			return this._size;
		}

		private void GetSizeProgressCallback()
		{
		}

		public void Listen(Action<GetSizeState> getSizeProgressCallback)
		{
			// Each call replaces any earlier callback rather than adding to it.
			this._getSizeProgressCallback = getSizeProgressCallback;
		}

		private int _size;

		private Action<GetSizeState> _getSizeProgressCallback;

		private GetSizeState _currentGetSizeState;
	}
}
