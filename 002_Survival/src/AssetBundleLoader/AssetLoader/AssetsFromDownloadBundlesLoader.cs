/*
 * Loads asset bundle files from disk one at a time in a coroutine on this MonoBehaviour. It counts
 * each finished load and reports a state derived from that count: LoadInProgress until the count
 * reaches the batch size, then LoadDone. A one-second real-time pause follows each bundle. The
 * loaded bundles are not kept; only the count and state reach the listener.
 */
using System;
using System.Collections;
using UnityEngine;

namespace AssetBundleLoader.AssetLoader
{
	public partial class AssetsFromDownloadBundlesLoader : MonoBehaviour, IAssetLoader
	{
		private AssetLoadState CurrentState
		{
			get
			{
				// Computed from the count, not from _currentState: with TotalLoad 3, counts 0 to 2
				// give LoadInProgress and 3 gives LoadDone, and an empty batch gives LoadDone.
				return Mathf.Clamp(this._currentLoaded, 0, this.TotalLoad) < this.TotalLoad ? AssetLoadState.LoadInProgress : AssetLoadState.LoadDone;
			}
			set
			{
				this._currentState = value;
			}
		}

		public int CurrentLoaded
		{
			get
			{
				return this._currentLoaded;
			}
			set
			{
				this._currentLoaded = value;
			}
		}

		public int TotalLoad { get; private set; }

		public void Listen(Action<AssetLoadState> extractResourcesProgressCallback)
		{
			this._extractProgressCallback = extractResourcesProgressCallback;
		}

		public void LoadAssets(string[] assetPaths)
		{
			base.StartCoroutine(this.ExtractAll(assetPaths));
		}

		public void LoadAsset(string assetPath)
		{
			base.StartCoroutine(this.ExtractAll(new string[]
			{
				assetPath
			}));
		}

		private IEnumerator ExtractAll(string[] bundlePaths)
		{
			this.TotalLoad = bundlePaths.Length;
			this._currentLoaded = 0;
			// _currentLoaded is reset here, so each batch counts from zero
			// and reaches TotalLoad only after its last bundle.
			this.CurrentState = default(AssetLoadState);
			for (int i = 0; i < this.TotalLoad; i++)
			{
				string bundlePath = bundlePaths[i];
				// Waits for each load before starting the next, so bundles load in order. A second
				// call while one runs starts a parallel coroutine that resets and bumps the same
				// counter.
				yield return base.StartCoroutine(this.Extract(bundlePath));
				yield return new WaitForSecondsRealtime(1f);
			}
			yield break;
		}

		private IEnumerator Extract(string bundlePath)
		{
			AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(bundlePath);
			// The finished request is not inspected, so the bundle is counted whether or not it
			// loaded.
			yield return request;
			this.ExtractProgressCallback();
			yield break;
		}

		private void ExtractProgressCallback()
		{
			// The clamp keeps the count from passing TotalLoad.
			this._currentLoaded = Mathf.Clamp(this._currentLoaded + 1, 0, this.TotalLoad);
			Action<AssetLoadState> extractProgressCallback = this._extractProgressCallback;
			if (extractProgressCallback == null)
			{
				return;
			}
			extractProgressCallback(this.CurrentState);
		}

		private AssetLoadState _currentState;

		private int _currentLoaded;

		private Action<AssetLoadState> _extractProgressCallback;
	}
}
