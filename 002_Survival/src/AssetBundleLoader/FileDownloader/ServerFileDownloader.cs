/*
 * Fetches asset bundles from comma-separated base URL lists in two passes per bundle name.
 * DownloadFileToPersistentData starts the passes and stores their handles in a per-name array. The
 * first pass takes URLs from the funnel builders and reports download sizes to analytics. The
 * second pass takes URLs from ServerParamsContainer.DownloadImagesUrl. Each URL becomes a
 * BundleDownloaderContext that IBundleDownloader handles. StopDownloadingFile sets a per-name flag
 * that a pass checks before each URL. Separately, StartDownloadFile, StopDownload and Listen run
 * one UnityWebRequest file download at a time and report its state to a single listener.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using _01._Naval_Battle._02._Scripts.Game.Analyticss;
using AssetBundleLoader.AssetLoader;
using AssetBundleLoader.Base;
using AssetBundleLoader.BundleDownloader;
using AssetBundleLoader.DownloadManager;
using AssetBundleLoader.FileFinder;
using DefaultNamespace;
using DefaultNamespace.Core;
using Ionic.Zip;
using UnityEngine;
using Object = UnityEngine.Object;

namespace AssetBundleLoader.FileDownloader
{
    public class ServerFileDownloader : MonoBehaviour, IFileDownloader
    {
        /// <summary>
        /// Per bundle name, the handles of the two passes; the array's last slot is also handed to
        /// every bundle request as its Context.
        /// </summary>
        private Dictionary<string, DownloadContext[]> _coroutines = new Dictionary<string, DownloadContext[]>();
        /// <summary>
        /// Per bundle name, set by StopDownloadingFile and cleared by the pass that notices it.
        /// </summary>
        private Dictionary<string, bool> _isInterputed = new Dictionary<string, bool>();

        private bool _isReported = false;

        public IEnumerator DownloadFileToPersistentData(string bundleName, DownloadContext downloadContext)
        {
            // A repeat call for the same name replaces the array, dropping the handles stored for
            // the earlier call.
            if (_coroutines.ContainsKey(bundleName))
            {
                _coroutines[bundleName] = new DownloadContext[2];
            }
            else
            {
                _coroutines.Add(bundleName, new DownloadContext[2]);
            }

            // Cleared so a flag left from an earlier stop does not end the new passes at their
            // first URL.
            _isInterputed[bundleName] = false;
            
            _coroutines[bundleName][0] =
                MainInstaller.Resolve<ICoroutineStarter>().Start(
                    DownloadFileFromServer(bundleName, _coroutines[bundleName], false));

            // The second pass starts only after the first one has finished.
            yield return _coroutines[bundleName][0];
            
            _coroutines[bundleName][1] =
                MainInstaller.Resolve<ICoroutineStarter>().Start(
                    DownloadFileFromServer(bundleName, _coroutines[bundleName]));
            
            yield return _coroutines[bundleName][1];
        }

        /// <summary>
        /// Reports download size and progress to analytics. The byte counters used depend on
        /// whether the experimental first step has finished. Each counter is divided by 1024² and
        /// rounded, so 5,767,168 bytes gives 5.5, which rounds to 6. Progress is
        /// (counter+total)/total, so counter 0 with total 3 gives 1 and is sent as 100. Exceptions
        /// are logged rather than thrown.
        /// </summary>
        private async Task LoadDownloadingSizeInMbs(int counter, int totalCounter)
        {
            try
            {
                double bytesManager = 0d;
                double bytesMobileMonitor = 0d;

                if (ServerParamsContainer.IsExperimentalFirstStepLoadFinished)
                {
                    bytesManager = Math.Round((double) ByteCount.ByteCounter.ManagerDataDownload / 1024 / 1024);
                    bytesMobileMonitor = Math.Round((double) ByteCount.ByteCounter.MobileMonitoringDataDownload /
                                                    1024 / 1024);
                }
                else
                {
                    bytesManager = Math.Round((double) ByteCount.ByteCounter.FirstStepDataDownload / 1024 / 1024);
                    bytesMobileMonitor = Math.Round(
                        (double) ByteCount.ByteCounter.FirstStepMMDataDownload / 1024 / 1024);
                }

                var progress = (float) (counter + totalCounter) / totalCounter;

                var totalMbySpent = bytesManager + bytesMobileMonitor;

                AnalyticsFacadeEx.Instance.SendVerboseEvent(Constants.Loading, new Dictionary<object, object>()
                {
                    {Constants.Progress, progress*100},
                    {Constants.MbSpent, totalMbySpent},
                    {Constants.ManagerMb, bytesManager},
                    {Constants.DspMb, bytesMobileMonitor},
                });
            }
            catch (Exception e)
            {
                Debug.LogError("Exception on LoadDownloadingSizeInMbs => " + e.Message);
            }
        }

        private IEnumerator DownloadFileFromServer(string bundlesName, DownloadContext[] contexts,
            bool isServerDownload = true)
        {
            string[] urlPath = new string[2];

            if (isServerDownload)
            {
                // The server pass splits the configured URL list on commas.
                urlPath = ServerParamsContainer.DownloadImagesUrl.Split(',');
            }
            else
            {
                // Each funnel builder's list replaces the previous one, so the last builder
                // enumerated decides the URLs; a null URL gives an empty list and no downloads.
                foreach (var _fb in MainInstaller.Resolve<IBaseManagersContainer>().FunnelBuilders)
                    urlPath = _fb.Value.CurrentFunnelBuilder.GetImageUrl()?.Split(',') ?? new string[0];

                int counter = 0;
                int totalCount = 0;

                // Only the number of URLs is counted; counter stays 0 for the report.
                foreach (var paths in urlPath)
                {
                    totalCount++;
                }

                // The returned task is not awaited; its body catches and logs its own exceptions.
                var task = LoadDownloadingSizeInMbs(counter, totalCount);
            }

            foreach (var path in urlPath)
            {
                // The flag is tested only before each URL and is cleared when it ends a pass, so
                // it stops only the pass that sees it.
                if (_isInterputed[bundlesName])
                {
                    _isInterputed[bundlesName] = false;

                    yield break;
                }

                Debug.Log("---DownloadFileFromServer pathtopath--- " + path + " : " + bundlesName + " : " + Constants.IOSPath);

                // Android gets the Android path segment; every other platform gets the iOS one.
                var extension = Application.platform == RuntimePlatform.Android
                    ? Constants.AndroidPath
                    : Constants.IOSPath;

                // Realistic and CasualRealistic projects use one folder prefix, and all other
                // project types use the other.
                var type = CoreDataRequestor.ProjectType == ProjectTypes.CasualRealistic ||
                           CoreDataRequestor.ProjectType == ProjectTypes.Realistic
                    ? Constants.CasualRealisticPath + bundlesName
                    : Constants.OthersPath + bundlesName;

                Debug.Log("---DownloadFileFromServer pathtopath--- " + type);
                
                IAssetLoader _assetLoader = null;
                
                // The editor loads from the streaming assets folder; builds load from the
                // persistent data folder.
                if(Application.isEditor)
                    _assetLoader = new AssetsFromStreamingAssetsFolder();
                else
                    _assetLoader = new AssetsFromPersistantDataFolder();

                var _coroutineContext = new BundleDownloaderContext
                {
                    BundleURL = Path.Combine(path + extension + type),
                    BundleMD5 = null,
                    BundleAssetLoader = _assetLoader,
                    BundlesFolderName = bundlesName,
                    Context = contexts[contexts.Length - 1]
                };
                yield return MainInstaller.Resolve<IBundleDownloader>().DownloadBundle(_coroutineContext);
            }

            var anotherValue = true;

            // The result stays true unless some slot is non-null with IsFailed false, and a null
            // slot counts as not succeeded: [failed, null] calls NoMoreFilesAtAll, while
            // [succeeded, null] calls CheckMainBundle.
            foreach (var context in contexts)
                if (context?.IsFailed == false)
                    anotherValue = false;

            if (anotherValue == true)
                MainInstaller.Resolve<LoadMainBundleManager>().NoMoreFilesAtAll();
            else MainInstaller.Resolve<LoadMainBundleManager>().CheckMainBundle();

            yield return null;
        }

        /// <summary>
        /// Sets the stop flag and replaces the stored handle array, with 2 slots when
        /// isServerDownload is false and 3 otherwise, then cancels through IDownloadManager.
        /// </summary>
        public void StopDownloadingFile(string bundleName, bool isServerDownload = true)
        {
            if (!isServerDownload)
            {
                _isInterputed[bundleName] = true;
                _coroutines[bundleName] = new DownloadContext[2];
            }
            else
            {
                _isInterputed[bundleName] = true;
                _coroutines[bundleName] = new DownloadContext[3];
            }
            
            MainInstaller.Resolve<IDownloadManager>().CancelDownload();
        }

        /// <summary>
        /// Records completion in PlayerPrefs and notifies the params container. It then unloads and
        /// reloads bundles, in that order, before pointing the experimental path at the main assets
        /// path.
        /// </summary>
        public void DownloadsCompleted()
        {
            PlayerPrefs.SetInt(BaseManager.PlayerPrefsAssetbundles, 1);

            ServerParamsContainer.DoneSyncDownloading();

            AssetBundleUnloader.Unload();

            AssetBundleUnloader.Load();

            ServerParamsContainer.SetExperimentalPath(AssetsPaths.Instance.GetMainPath());
        }

        /// <summary>
        /// Only one listener is kept; Listen replaces the previous one.
        /// </summary>
        private Action<FileDownloadState> _downloadProgressCallback;
        /// <summary>
        /// The running file download, or null when idle.
        /// </summary>
        private Coroutine _download;

        public int GetCurrentDownloaded { get; private set; }

        /// <summary>
        /// Downloads one file to path; the listener hears its start, then its end or its error.
        /// </summary>
        public void StartDownloadFile(string url, string path)
        {
            // Stopping first keeps a single download running; an active one reports Cancel to the
            // listener before the new one starts.
            StopDownload();
            _download = StartCoroutine(DownloadFile(url, path));
        }

        public void StopDownload()
        {
            // When idle this returns at once, so Cancel is reported only for a download that is
            // still running.
            if (_download == null)
                return;

            StopCoroutine(_download);
            _download = null;
            _downloadProgressCallback?.Invoke(FileDownloadState.Cancel);
        }

        public void Listen(Action<FileDownloadState> downloadProgressCallback) =>
            _downloadProgressCallback = downloadProgressCallback;

        private IEnumerator DownloadFile(string url, string path)
        {
            _downloadProgressCallback?.Invoke(FileDownloadState.DownloadStart);
            // DownloadHandlerFile streams the body to path, and the using block disposes the
            // request on every exit, including the error break.
            using (var request = new UnityEngine.Networking.UnityWebRequest(url, "GET")
                       { downloadHandler = new UnityEngine.Networking.DownloadHandlerFile(path) })
            {
                yield return request.SendWebRequest();
                // The handle is cleared as soon as the request ends, so a later StopDownload does
                // not report Cancel for a finished download.
                _download = null;
                if (request.result != UnityEngine.Networking.UnityWebRequest.Result.Success)
                {
                    _downloadProgressCallback?.Invoke(FileDownloadState.Error);
                    yield break;
                }
                GetCurrentDownloaded = request.downloadHandler.data.Length;
            }
            _downloadProgressCallback?.Invoke(FileDownloadState.DownloadDone);
        }
    }
}
