using System.Collections;
using UnityEngine;

namespace AssetBundleLoader.ManifestGetter
{
	public partial class ManifestFromFileGetter
	{
		/// <summary>
		/// Opens the manifest bundle at path and takes its AssetBundleManifest. Listeners hear
		/// GetInProgress, then GetDone, or Error when the bundle does not open.
		/// </summary>
		private IEnumerator GetManifest(string path)
		{
			this.CurrentState = ManifestGetState.GetInProgress;
			this.GetManifestProgressCallback();
			AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(path);
			yield return request;
			this._manifestBundle = request.assetBundle;
			if (this._manifestBundle == null)
			{
				this.CurrentState = ManifestGetState.Error;
				this.GetManifestProgressCallback();
				yield break;
			}
			AssetBundleRequest manifestRequest = this._manifestBundle.LoadAssetAsync<AssetBundleManifest>("AssetBundleManifest");
			yield return manifestRequest;
			this.Manifest = (AssetBundleManifest)manifestRequest.asset;
			this.CurrentState = ManifestGetState.GetDone;
			this.GetManifestProgressCallback();
		}
	}
}
