/*
 * Tracks fetching an asset bundle manifest and reports its state to listeners. GetManifest stores
 * the path and adds a listener, and StartLoad then starts the coroutine for that stored path, so
 * GetManifest must come first. On destroy, a held manifest bundle is unloaded along with the
 * objects loaded from it.
 */
using System;
using LoadLevelManager;
using UnityEngine;

namespace AssetBundleLoader.ManifestGetter
{
	public partial class ManifestFromFileGetter : MonoBehaviour, IManifestGetter
	{
		private Action<ManifestGetState> _getManifestCallback;

		private ManifestGetState _currentState;

		private AssetBundle _manifestBundle;

		public void StartGetManifest(string path)
		{
			base.StartCoroutine(this.GetManifest(path));
		}

		private ManifestGetState CurrentState
		{
			get
			{
				return this._currentState;
			}
			set
			{
				this._currentState = value;
			}
		}

		public AssetBundleManifest Manifest { get; private set; }

		public void Listen(Action<ManifestGetState> getManifestProgressCallback)
		{
			this._getManifestCallback = (Action<ManifestGetState>)Delegate.Combine(this._getManifestCallback, getManifestProgressCallback);
			// A listener added while no fetch is in progress is answered at once, and because the
			// delegate is combined, every earlier listener hears the state again too.
			if (this._currentState != ManifestGetState.GetInProgress)
			{
				this.GetManifestProgressCallback();
			}
		}

		private void GetManifestProgressCallback()
		{
			if (this._getManifestCallback != null)
			{
				this._getManifestCallback(this._currentState);
			}
		}

		private string _path;

		public void GetManifest(string path, Action<ManifestGetState> getManifestProgressCallback)
		{
			this._path = path;
			this.Listen(getManifestProgressCallback);
		}

		/// <summary>
		/// The manifest lists every bundle, so a queued name changes nothing that is fetched.
		/// </summary>
		public void AddBundleToQueue(string bundleName)
		{
		}

		public void StartLoad()
		{
			this.StartGetManifest(this._path);
		}

		private void OnDestroy()
		{
			if (this._manifestBundle != null)
			{
				this._manifestBundle.Unload(true);
			}
		}
	}
}
