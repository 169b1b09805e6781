/*
 * Drives an Android plugin, reached through the UnityPlayer current activity, to remove and
 * install feature modules, then opens each module's manifest bundle from a folder path built from
 * the saved server URL. LoadModules stores the callbacks, clears the app's external files folder,
 * creates the plugin with FilePath and starts it. The Java side then calls Refresh with progress
 * and OnDynamicFeaturesFailed on failure, which sets _isError. OnDownloadAssetBundles is started
 * either from OnFeaturesDownloadInvoke with the content loader's load step or from the cached
 * path. It walks the manifests one at a time, polls the activity's NeedRemoveModules flag each
 * frame and saves each finished manifest name. A failure sets NextLaunchDownload and runs the
 * error callback, while a full pass clears NextLaunchDownload and runs the completion action.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;
using PortableUtils;
using System.Threading;
using Ionic.Zip;

namespace AssetBundleLoader.Old
{
	public class DynamicFeaturesDownloader : BaseModuleDownloader
	{
		/// <summary>
		/// Save key for the list of finished manifest names, written after every manifest that
		/// loads in StartDownloadAssetBundles.
		/// </summary>
		private const string DOWNLOADED_ASSET_BUNDLES = "downloaded.asset.bundles";
		
		/// <summary>
		/// Set by OnDynamicFeaturesFailed from the Java side and cleared at the start of
		/// LoadModules; the polling loops in StartDownloadAssetBundles check it every frame to
		/// abort.
		/// </summary>
		private bool _isError;
		/// <summary>
		/// Manifest names already loaded; passed to manifests.GetNextManifestName to choose the
		/// next one and extended after each successful load.
		/// </summary>
		private DownloadedBundlesList _downloadedBundles;
		private AndroidJavaObject _activity;
		private Action _onCancel;

		/// <summary>
		/// Folder the plugin is created with and the folder bundles are loaded from; it stays null
		/// until LoadModules reaches SetFilePath.
		/// </summary>
		public static string FilePath { get; protected set; }
		/// <summary>
		/// Fetched once through JNI from UnityPlayer.currentActivity and cached, so it only works
		/// on an Android player.
		/// </summary>
		private AndroidJavaObject Activity
		{
			get
			{
				if (_activity == null)
				{
					AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
					_activity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
				}

				return _activity;
			}
		}
		
		/// <summary>
		/// On resume (pauseStatus false) module loading restarts through the shared module
		/// downloader with no arguments, so the callbacks given earlier stay in place.
		/// </summary>
		private void OnApplicationPause(bool pauseStatus)
		{
			if (!pauseStatus)
			{
				Modules.Instance.ModuleDownloader.LoadModules();
			}
		}

		private void SetFilePath()
		{
			FilePath = GetPath();
		}

		/// <summary>
		/// A saved value "srv" becomes "srv/" + FOLDER_NAME + "/"; a value that already ends in "/"
		/// gets no second slash.
		/// </summary>
		private string GetPath()
		{
		    string url = Instance.Load(SERVER_URL_SAVE);

            if (!url.EndsWith("/"))
                url += "/";

            return url + FOLDER_NAME + "/";
		}

		public bool FileExists(string fileName)
		{
			return File.Exists(AppPath + CACHE_FOLDER + "/" + fileName);
		}

        public bool ModuleExists()
        {
            return Directory.Exists(AppPath + CACHE_FOLDER + "/" + FOLDER_NAME);
        }

		/// <summary>
		/// A copy under persistentDataPath/updated wins over the one in streaming assets; the cache
		/// file is overwritten either way.
		/// </summary>
		public void CopyFileToCache(string fileName)
		{
			if (File.Exists(Application.persistentDataPath + "/updated/" + fileName))
				File.Copy(Application.persistentDataPath + "/updated/" + fileName, AppPath + CACHE_FOLDER + "/" + fileName, true);
			else File.Copy(Application.streamingAssetsPath + "/" + fileName, AppPath + CACHE_FOLDER + "/" + fileName, true);
		}

		private void DeleteFile(string fileName)
		{
			if (File.Exists(AppPath + CACHE_FOLDER + "/" + fileName))
            {
                File.Delete(AppPath + CACHE_FOLDER + "/" + fileName);
            }
		}

		private void DeleteModules()
		{
			if (Directory.Exists(AppPath + CACHE_FOLDER + "/" + FOLDER_NAME))
            {
                Directory.Delete(AppPath + CACHE_FOLDER + "/" + FOLDER_NAME, true);
            }
		}

		/// <summary>
		/// Called from the Java side with JSON progress; it stores downloaded and total bytes and
		/// forwards both to the refresh callback.
		/// </summary>
		[JavaReflection]
		public void Refresh(string json)
		{
			Debug.Log($"REFRESH FEATURES: {json}");

			DownloadProgress downloadProgress = JsonUtility.FromJson<DownloadProgress>(json);
			_progress = downloadProgress.downloadProgress;
			_totalProgress = downloadProgress.totalBytesToDownload;
            
			if (_onRefresh != null)
				_onRefresh.Invoke(_progress, _totalProgress);
		}

		[JavaReflection]
		public void OnDynamicFeaturesFailed(string message)
		{
			EditorHelper.Log($"OnDynamicFeaturesFailed message = {message}");

            // Any message that contains NEGATIVE_PROGRESS is replaced as a whole with a fixed
            // text.
            if (message.Contains("NEGATIVE_PROGRESS"))
            {
                message = "SERVER_ERROR: NEGATIVE_PROGRESS";
            }
            
            // Only one leading space is removed; an empty message is kept as it is.
            if (message.Length > 0 && message[0] == ' ')
                message = message.Remove(0, 1);
            
			ErrorMessages.Add(message);
			// Setting _isError makes the polling loops in StartDownloadAssetBundles run the cancel
			// cleanup on their next frame.
			NextLaunchDownload = true;
			_isError = true;
            
            OnError();
		}

		private void OnFeaturesDownloadInvoke()
		{
			StartCoroutine(OnDownloadAssetBundles(false, contentLoader.LoadContent));
		}

		public override void LoadModules(Action onDownload, Action<int, int> onRefresh, Action onError, Action onCancel)
		{
			OnDownload(onDownload);
			OnRefresh(onRefresh);
			OnError(onError);
            
			Debug.Log("DynamicFeaturesDownloader LoadModules()");

			// With no saved server URL the error callback fires and the method returns before
			// _isError is reset or the plugin is touched.
			if (string.IsNullOrEmpty(Instance.Load(SERVER_URL_SAVE)))
			{
				OnError();
				return;
			}

			_isError = false;
			_onCancel = onCancel;

			SetFilePath();
			// The external files folder is cleared before the plugin is created, so the remove and
			// install steps start from an empty folder.
			DeleteDir();

			// The return value is only logged.
			int loaderPlugin = Activity.Call<int>("CreateLoaderPlugin", FilePath);
            Debug.Log("DynamicFeaturesDownloader LoadModules() loaderPlugin = " + loaderPlugin);
            
			Debug.Log("DynamicFeaturesDownloader LoadModules() Init reflection");
			InitReflectionCallback();
            
			Debug.Log("DynamicFeaturesDownloader LoadModules() StartLoadModules");
            Activity.Call("StartLoadModules");

            // Builds the warning text from scene tags: for tags A and B it yields WARNING1 + "A,
            // B" + WARNING2, because Remove cuts the last ", ".
            string warningText = Localization.GetLocaliztionString("LOADING_WARNING1");
            foreach (string tag in manifests.GetSceneTags())
            {
                warningText += Localization.GetLocaliztionString(tag) + ", ";
            }
            warningText = warningText.Remove(warningText.Length - 2);
            warningText += Localization.GetLocaliztionString("LOADING_WARNING2");
            contentLoader.SetWarningText(warningText);
		}

        /// <summary>
        /// LogThreadMethod runs on a new thread while _logsFlag is set; StopLogs clears the flag
        /// and then blocks on Join until that thread ends.
        /// </summary>
        private void StartLogs()
        {
            _logsFlag = true;
            _logsThread = new Thread(LogThreadMethod);
            _logsThread.Start();
        }

        private void StopLogs()
        {
            _logsFlag = false;
            _logsThread.Join();
        }
        
        /// <summary>
        /// Removes AppPath + "/Android/data/&lt;application identifier&gt;/files" with all of its
        /// contents, if it exists.
        /// </summary>
        private void DeleteDir()
        {
            string folder = AppPath + "/Android/data/" + Application.identifier + "/files";
            if (System.IO.Directory.Exists(folder))
            {
                System.IO.Directory.Delete(folder, true);
            }
        }

		private void OnDownload(Action onDownload)
		{
			// Replaces any earlier handler, so repeated LoadModules calls fire the completion
			// callback only once; a call without one (LoadModules()) keeps the one given before.
			if (onDownload == null)
				return;
			_onDownloadComplete = () =>
			{
				if (onDownload != null)
				{
					onDownload();
				}
			};
		}

		/// <summary>
		/// Works like OnDownload: a null argument keeps the error handler given before.
		/// </summary>
		private void OnError(Action onError)
		{
			if (onError == null)
				return;
			_onError = () =>
			{
				if (onError != null)
				{
					onError();
				}
			};
		}
        
		private void OnCancel(Action onCancel)
		{
			if (onCancel != null)
				onCancel();
		}

		/// <summary>
		/// Refresh reports 100 of 100 at once, before the coroutine has downloaded anything.
		/// </summary>
		public override void LoadCachedModules(Action onDownload, Action<int, int> onRefresh)
		{
			StartCoroutine(StartLoadCachedModules(onDownload));
            if (onRefresh != null)
				onRefresh(100, 100);
		}

		/// <summary>
		/// ERROR_FILE is downloaded with its own name as the URL and copied into
		/// persistentDataPath/updated, the folder that CopyFileToCache prefers.
		/// </summary>
		private IEnumerator StartLoadCachedModules(Action onDownload)
		{
            string url = ERROR_FILE;
			DownloadHelper downloadHelper = new DownloadHelper(url, Application.persistentDataPath + "/" + ERROR_FILE)
				.DownloadFile();

			while (!downloadHelper.IsDone)
				yield return null;

			downloadHelper.Dispose();

			if (File.Exists(downloadHelper.DownloadingPath))
				File.Copy(downloadHelper.DownloadingPath, Application.persistentDataPath + "/updated/" + ERROR_FILE, true);
            
			Debug.Log("DynamicFeaturesDownloader StartLoadCachedModules() Init reflection");
			InitReflectionCallback();

            // isCached is true here, so an _isError left over from an earlier run does not stop
            // this pass.
            StartCoroutine(OnDownloadAssetBundles(true, onDownload));
		}
                
		/// <summary>
		/// When isCached is false and an error is already set, this ends at once.
		/// </summary>
		private IEnumerator OnDownloadAssetBundles(bool isCached, Action onDone)
		{
			// Clearing first means only errors from this run decide between the error and done
			// outcomes below.
			ErrorMessages.Clear();

            StartLogs();
            Debug.Log("DYNAMIC LOAD START");

			if (!isCached)
			{
				if (_isError)
				{
					StopLogs();
					yield break;
				}
			}

			// Waits for the app to regain focus before any module work starts.
			while (Application.isFocused == false)
				yield return null;

			yield return StartDownloadAssetBundles();

			Debug.Log("DYNAMIC CHECK...");

			InitReflectionCallback();

			// A message from either the Java failure callback or a failed bundle load routes the
			// run to the error callback.
			if (!ErrorMessages.Count.Equals(0))
			{
				Debug.Log("DYNAMIC DONE => ON ERROR");
				OnError();
				StopLogs();
				yield break;
			}

			Debug.Log("DYNAMIC LOAD DONE");

			// Cleared only here, after a run with no errors.
			NextLaunchDownload = false;
			StopLogs();
            
            onDone.Invoke();
		}

		/// <summary>
		/// For each pending manifest it asks the plugin to delete modules and then install them,
		/// polling each phase per frame, and then opens the manifest bundle from FilePath.
		/// </summary>
		private IEnumerator StartDownloadAssetBundles()
		{
			string manifestName = manifests.GetNextManifestName(_downloadedBundles.downloadedBundles);
			// A name "core.manifest" becomes "core"; an empty result ends the loop.
			manifestName = manifestName.Remove(manifestName.IndexOf(".manifest"));

			while (!manifestName.Equals(string.Empty))
			{
				// While NextLaunchDownload is set, the loop reports an error and stops before it
				// asks the plugin for anything.
				if(NextLaunchDownload)
				{
					OnError();
					break;
				}
                
				currentBundleSize = 0;

				Activity.Call("BeginDeleteModules", manifestName);
				while (Activity.Get<bool>("NeedRemoveModules"))
				{	
					OnLoadingUpdate();

					// On failure, all bundles are unloaded along with their loaded objects, the
					// external files and the module cache folder are deleted, logging stops and
					// the cancel callback runs.
					if (_isError)
					{
						AssetBundle.UnloadAllAssetBundles(true);
						DeleteDir();
						StopLogs();

						if (_onCancel != null)
							_onCancel();

						DeleteModules();

						yield break;
					}

					yield return null;
				}

				// The install phase polls the same NeedRemoveModules flag as the delete phase.
				Activity.Call("BeginInstallModules");
				while (Activity.Get<bool>("NeedRemoveModules"))
				{
                    OnLoadingUpdate();

					if (_isError)
					{
						AssetBundle.UnloadAllAssetBundles(true);
                        DeleteDir();

                        StopLogs();

						if (_onCancel != null)
							_onCancel();

						DeleteModules();

						yield break;
					}

					yield return null;
				}

                var assetBundle = AssetBundle.LoadFromFile(FilePath + manifestName);

				// Adds the file path and a listing of the folder to ErrorMessages, so the caller
				// reports the error after the loop breaks.
				if (assetBundle == null)
				{
					Debug.LogError("DYNAMIC ERROR => Failed to load AssetBundle " + manifestName);
					ErrorMessages.Add("DYNAMIC ERROR => Failed to load AssetBundle " + manifestName);
					ErrorMessages.Add("FilePath" + FilePath);
					ErrorMessages.Add("Contents \n" + string.Join("\n", Directory.GetFiles(FilePath)));
					NextLaunchDownload = true;
					break;
				}

                AssetBundleManifest assetBundleManifest = assetBundle.LoadAsset("AssetBundleManifest") as AssetBundleManifest;
				if (assetBundleManifest == null)
				{
					Debug.LogError(manifestName + " ERROR => Failed to load AssetBundleManifest.");
					ErrorMessages.Add(manifestName + " ERROR => Failed to load AssetBundleManifest.");
					NextLaunchDownload = true;
					break;
				}
                
				// Loads an asset for each bundle name that the manifest lists, then Unload(false)
				// releases the bundle but keeps those objects.
				string[] assets = assetBundleManifest.GetAllAssetBundles();
				foreach (var asset in assets)
					assetBundle.LoadAsset(asset);

				assetBundle.Unload(false);
				assetBundle = null;
                
				// Saving after every manifest means a later run starts from the first manifest
				// that was not saved.
				_downloadedBundles.downloadedBundles.Add(manifestName);
				Save(_downloadedBundles.ToJson(), DOWNLOADED_ASSET_BUNDLES);

				Debug.Log("DYNAMIC " + manifestName);
				manifestName = manifests.GetNextManifestName(_downloadedBundles.downloadedBundles);
				manifestName = manifestName.Remove(manifestName.IndexOf(".manifest"));
                
                // Blocks the calling thread for 500 ms between manifests, and for 1000 ms after
                // the loop; inside a coroutine this stalls the frame.
                System.Threading.Tasks.Task.Delay(500).Wait();
			}

            System.Threading.Tasks.Task.Delay(1000).Wait();
		}
	}
}
