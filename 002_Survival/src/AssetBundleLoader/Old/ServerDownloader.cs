/*
 * Downloads manifest bundles over HTTP from the saved server URL with DownloadHelper, copies each
 * into a version-named folder under DynamicHelper.DataFolder, opens it there and saves its name
 * under a store-specific key so later runs skip it. LoadModules and LoadCachedModules set the
 * callbacks and start OnDownloadAssetBundles. That method runs StartDownloadAssetBundles and then
 * reports completion unless _isError was set. A separate archive path fetches the remaining
 * manifests into persistentDataPath and then passes OnDownloadArchive and OnExtractArchive to
 * ArchiveManager.OpenNextArchive. The AwaitArchiveManager made by OnDownloadArchive is driven from
 * LateUpdate, which also takes its progress from it.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

namespace AssetBundleLoader.Old
{
	public class ServerDownloader : BaseModuleDownloader
	{
		/// <summary>
		/// Assigned in Awake, so the last component to awake wins; used to read the saved server
		/// URL.
		/// </summary>
		public static ServerDownloader Instance;

		/// <summary>
		/// Prefixing with GlobalData.Store gives each store its own saved lists; ArchiveName for
		/// prefix "art" and version "1.2" is "art_1.2.zip".
		/// </summary>
		public static string DownloadedBundlesSaveKey = GlobalData.Store + "_downloadedBundles";
		public static string DownloadedArchiveSaveKey = GlobalData.Store + "_downloadedArchive";
		public static string ArchiveName = $"{GlobalData.ArtsPrefix}_{Application.version}.zip";

		private readonly int _maxDownloadTries = 3;
		
		private DownloadedBundlesList _downloadedBundles;
		private DownloadedBundleJsonList _downloadedBundleList;
		private int _downloadTries;
		private bool _isError;
		private ArchiveManager.AwaitArchiveManager _archiveManager;

		private void Awake()
		{
			Instance = this;

			Load();
		}

		private void Start()
		{
		}

		/// <summary>
		/// Falls back to empty lists when nothing is saved, so later code never reads a null list.
		/// </summary>
		private void Load()
		{
			_downloadedBundles = Load<DownloadedBundlesList>(DownloadedBundlesSaveKey);

			if(_downloadedBundles == null)
				_downloadedBundles = new DownloadedBundlesList();

			_downloadedBundleList = Load<DownloadedBundleJsonList>(DownloadedArchiveSaveKey);

			if (_downloadedBundleList == null)
				_downloadedBundleList = new DownloadedBundleJsonList();
		}

		private void Save()
		{
			Save(_downloadedBundles, DownloadedBundlesSaveKey);
			Save(_downloadedBundleList, DownloadedArchiveSaveKey);
		}

		/// <summary>
		/// Paired with the focus check in StartDownloadAssetBundles: losing focus abandons a run,
		/// and regaining it starts LoadModules again with the earlier callbacks.
		/// </summary>
		private void OnApplicationFocus(bool hasFocus)
		{
			if (hasFocus)
				Modules.Instance.ModuleDownloader.LoadModules();
		}

		public override void LoadModules(Action onDownload, Action<int, int> onRefresh, Action onError, Action onCancel)
		{
			// Given handlers replace the earlier ones, so calling this again fires each callback
			// once; a call without them (LoadModules()) keeps the ones given before.
			if (onDownload != null)
				_onDownloadComplete = onDownload;
			OnRefresh(onRefresh);
			if (onError != null)
				_onError = onError;

			if (string.IsNullOrEmpty(Instance.Load(SERVER_URL_SAVE)))
			{
				OnError();
				return;
			}

			_isError = false;
			
			// ArchiveProgressCallback passes each archive state on to NeedOpenNewOrContinue.
			contentLoader.SetArchiveManager(ArchiveName, DownloadedArchiveSaveKey, ArchiveProgressCallback);

			StartCoroutine(OnDownloadAssetBundles());
		}

		/// <summary>
		/// Starts another archive pass and drops the current manager, which stops LateUpdate from
		/// driving it.
		/// </summary>
		private void OnExtractArchive()
		{
			StartCoroutine(StartDownloadArchive());
			_archiveManager = null;
		}

		/// <summary>
		/// Once _archiveManager is non-null, LateUpdate begins calling its Update and reading its
		/// progress.
		/// </summary>
		private void OnDownloadArchive()
		{
			_archiveManager = new ArchiveManager.AwaitArchiveManager(ArchiveName, DownloadedArchiveSaveKey);
			_archiveManager.DownloadArchive();
		}

		private void ArchiveProgressCallback(ArchiveManager.ArchiveExtractState state)
		{
			NeedOpenNewOrContinue?.Invoke(state);
		}

	    /// <summary>
	    /// Unlike LoadModules, this does not check the saved server URL; it fetches ERROR_FILE
	    /// first.
	    /// </summary>
	    public override void LoadCachedModules(Action onDownload, Action<int, int> onRefresh)
	    {
		    if (onDownload != null)
			    _onDownloadComplete = onDownload;
		    OnRefresh(onRefresh);
		    _isError = false;
		    
		    StartCoroutine(DownloadCached());
	    }

	    private IEnumerator StartDownloadAssetBundles()
        {
            string manifestName = manifests.GetNextManifestName(_downloadedBundles.downloadedBundles);
            manifestName = manifestName.Remove(manifestName.IndexOf(".manifest"));

            string runTimePlatform = DynamicHelper.RunTimePlatform;
            string dataPath = DynamicHelper.DataFolder;
            
            while (!manifestName.Equals(string.Empty))
            {
                // Losing focus sets _isError, so OnDownloadAssetBundles ends without calling
                // either callback.
                if (!Application.isFocused)
                {
                    _isError = true;
                    yield break;
                }

                currentBundleSize = 0;

                // For GameStore "gp", GameVersion "5" and manifest "core" the key is "gp_5_core",
                // used both as the remote file name and as the local file name.
                string key = GlobalData.GameStore + "_" + GlobalData.GameVersion + "_" + manifestName;
                UnityEngine.Debug.LogWarning($"Downloading KEY: <{key}>");
                string url = Instance.Load(SERVER_URL_SAVE) + "/" + key;
                string path = UnityEngine.Application.persistentDataPath + "/" + key;
                
                DownloadHelper downloadHelper = new DownloadHelper(url, path)
	                .DownloadFile();

                // Reports byte progress every frame; an _isError raised by an earlier callback
                // deletes the partial file and ends the run.
                while (!downloadHelper.IsDone)
                {
                    currentBundleSize = downloadHelper.DownloadedBytes;
                    OnLoadingUpdate();

                    if (_isError)
                    {
	                    DeleteDownloadingFile(path);

	                    yield break;
                    }

                    yield return null;
                }

                UnityEngine.Debug.Log(downloadHelper.DownloadingPath);
                UnityEngine.Debug.Log(runTimePlatform, this);
                UnityEngine.Debug.Log(dataPath, this);
                
                // The last segment of persistentDataPath, for example "files", is combined with
                // the app version through TypeExtension.PlatformPath to name the target folder,
                // which is created if missing.
                string[] folders = UnityEngine.Application.persistentDataPath.Split('/');
                string folderName = folders[folders.Length - 1];

                string newDataFolder =
	                TypeExtension.PlatformPath(runTimePlatform, $"{folderName}_{Application.version}");

                UnityEngine.Debug.Log(newDataFolder);

                if (!System.IO.Directory.Exists(dataPath + $"/{newDataFolder}"))
                {
	                System.IO.Directory.CreateDirectory(dataPath + $"/{newDataFolder}");
	                UnityEngine.Debug.Log("Create directory");	
                }
                
                // Only a successful load adds the manifest name to the list passed to
                // GetNextManifestName; a failed copy or load sets _isError and calls the error
                // callback.
                downloadHelper.DownloadTo(dataPath + $"/{newDataFolder}/" + key, success =>
                {
	                if (success)
	                {
		                UnityEngine.Debug.Log(dataPath + $"/{newDataFolder}/" + key);
		                var assetBundle = AssetBundle.LoadFromFile(dataPath + $"/{newDataFolder}/" + key);

		                if (assetBundle == null)
		                {
			                NextLaunchDownload = true;
			                _isError = true;
			                OnError();
			                return;
		                }

		                AssetBundleManifest assetBundleManifest =
			                assetBundle.LoadAsset("AssetBundleManifest") as AssetBundleManifest;
		                if (assetBundleManifest == null)
		                {
			                NextLaunchDownload = true;
			                _isError = true;
			                OnError();
			                return;
		                }

		                string[] assets = assetBundleManifest.GetAllAssetBundles();
		                foreach (var asset in assets)
			                assetBundle.LoadAsset(asset);

		                assetBundle.Unload(false);
		                assetBundle = null;

		                _downloadedBundles.downloadedBundles.Add(manifestName);
		                Save(_downloadedBundles, DownloadedBundlesSaveKey);

		                UnityEngine.Debug.Log("DOWNLOADED " + manifestName);
	                }
	                else
	                {
		                _isError = true;
		                OnError();
	                }
                });
                
                UnityEngine.Debug.Log(dataPath + $"/{newDataFolder}/" + key);
                downloadHelper.Dispose();
                
                manifestName = manifests.GetNextManifestName(_downloadedBundles.downloadedBundles);
                manifestName = manifestName.Remove(manifestName.IndexOf(".manifest"));
            }
        }

        /// <summary>
        /// Success here depends only on the file existing at DownloadingPath; no bundle is opened.
        /// </summary>
        private IEnumerator StartDownloadArchive()
		{
			string manifestName = manifests.GetNextManifestName(_downloadedBundles.downloadedBundles);
			manifestName = manifestName.Remove(manifestName.IndexOf(".manifest"));

			while (!manifestName.Equals(string.Empty))
			{
				UnityEngine.Debug.LogWarning($"Manifest called: {manifestName}", this);

				// Losing focus deletes the archive file from persistentDataPath and ends the pass.
				if (Application.isFocused == false)
				{
					DeleteArchive();

					yield break;
				}

				string key = GlobalData.GameStore + "_" + GlobalData.GameVersion + "_" + manifestName;
				string url = Instance.Load(SERVER_URL_SAVE) + "/" + key;
				string path = UnityEngine.Application.persistentDataPath + "/" + key;
				
					DownloadHelper downloadHelper = new DownloadHelper(url, path)
					.DownloadFile();
				
				while (!downloadHelper.IsDone)
					yield return null;
                
				downloadHelper.Dispose();
                
				if (File.Exists(downloadHelper.DownloadingPath))
				{
					_downloadedBundles.downloadedBundles.Add(manifestName);
					Save(_downloadedBundles, DownloadedBundlesSaveKey);
				}
				
				manifestName = manifests.GetNextManifestName(_downloadedBundles.downloadedBundles);
				manifestName = manifestName.Remove(manifestName.IndexOf(".manifest"));
			}
			
			// Once no manifests remain, both archive callbacks are handed to ArchiveManager.
			ArchiveManager.ArchiveManager.OpenNextArchive(OnDownloadArchive, OnExtractArchive);
		}

		private void DeleteArchive()
		{
			if (File.Exists(Application.persistentDataPath + $"/{ArchiveName}"))
			{
				File.Delete(Application.persistentDataPath + $"/{ArchiveName}");
			}
		}
		
		protected void GetDownloadSize()
		{
			StartCoroutine(GetArchiveSize());
		}

		/// <summary>
		/// Starts a download of the archive only until its total size is known, stores that size in
		/// ArchiveSize and then disposes the helper.
		/// </summary>
		private IEnumerator GetArchiveSize()
		{
			string key = ArchiveName;
			string url = Instance.Load(SERVER_URL_SAVE) + "/" + key;
			string path = UnityEngine.Application.persistentDataPath + "/" + key;

			DownloadHelper downloadHelper = new DownloadHelper(url, path)
				.DownloadFile();

			while (!downloadHelper.TotalBytesReady)
				yield return null;

			ArchiveSize = downloadHelper.TotalBytes;

			downloadHelper.Dispose();
		}
	    
		/// <summary>
		/// Returns the size of the archive file already present, cast to int, or 0 when there is
		/// none.
		/// </summary>
		protected int GetAlreadyDownloadSize()
		{
			if (File.Exists(Application.persistentDataPath + $"/{ArchiveName}"))
			{
				return (int)new FileInfo(Application.persistentDataPath + $"/{ArchiveName}").Length;
			}
			
			return 0;
		}
		
		private void LateUpdate()
		{
			if (_archiveManager != null)
			{
				_archiveManager.Update();
				// Progress from 0 to 1 is scaled to a percentage, so 0.374 gives 37.
				_progress = Mathf.RoundToInt(_archiveManager.Progress * 100f);
			}
		}

		private void OnRefresh()
		{
			InternalRefresh();
			
			if (_onRefresh != null)
				_onRefresh(_progress, _totalProgress);
		}

		/// <summary>
		/// Same ERROR_FILE step as the cached path, but the copy goes under
		/// GlobalData.UpdatedFolderName before the normal download pass starts.
		/// </summary>
		private IEnumerator DownloadCached()
		{
			DownloadHelper downloadHelper = new DownloadHelper(ERROR_FILE, $"{Application.persistentDataPath}/{GlobalData.UpdatedFolderName}/{ERROR_FILE}")
				.DownloadFile();

			while (!downloadHelper.IsDone)
				yield return null;

			downloadHelper.Dispose();

			if (File.Exists(downloadHelper.DownloadingPath))
				File.Copy(downloadHelper.DownloadingPath, $"{Application.persistentDataPath}/{GlobalData.UpdatedFolderName}/{ERROR_FILE}", true);

			StartCoroutine(OnDownloadAssetBundles());
		}
		
		/// <summary>
		/// Completion is reported after the loop unless a download callback raised an error or
		/// the loop was abandoned.
		/// </summary>
		private IEnumerator OnDownloadAssetBundles()
		{
			yield return StartDownloadAssetBundles();

			if (_isError)
				yield break;

			UnityEngine.Debug.Log("DONE");
			
			// Progress is forced to 100 and NextLaunchDownload is cleared before completion is
			// reported.
			InternalRefresh(100);
			NextLaunchDownload = false;
			
			if (_onDownloadComplete != null)
				_onDownloadComplete();
		}
	}
}
