/*
 * Fetches an asset bundle manifest, turns it into a dependency-ordered list of bundles, loads
 * local and remote bundles with staged progress reports, and sends download analytics events.
 * Subclasses drive it through LoadModules and LoadCachedModules and the protected callbacks.
 * GetBundlesData is the main path: GetManifest fills _currentBundleJsonList, then local files are
 * loaded, then GetDownloadSize and SortRecursively work on that list before each bundle is
 * requested in order. _downloadTotal and _downloadCurrent are shared by GetManifest,
 * GetDownloadSize, CheckDownload, the storage check and the percent events, so GetManifest must
 * run before the methods that read the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using Zenject;
using Acme.Cloud.DataService.Interfaces;
using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Acme.Analytics;

namespace AssetBundleLoader.Old
{
    public abstract partial class BaseModuleDownloader : MonoBehaviour
    {
        /// <summary>
        /// Stages of a module download, held in _currentState for subclasses.
        /// </summary>
        protected enum State { Idle, DownloadAssetBundles, DownloadResources, ExtractResources, Downloaded }

        [Serializable]
        protected partial class DownloadedBundlesList { public List<string> List; }

        #region Events
        private const int EVENT_STEPS = 6;
        private const float WAITING = 5f;

        /// <summary>
        /// PlayerPrefs key read by GetManifest; a non-zero value is taken as the progress reached
        /// before an earlier exit, and it is reset to 0 once read.
        /// </summary>
        private const string OFFSET_ON_QUIT_KEY = "offset.on.quit.key";

        private const string DOWNLOAD_EVENT_NAME = "res.map.download";
        private const string NO_INTERNET_EVENT_NAME = "res.map.internet.need";
        private const string NORMAL_INTERNET_EVENT_NAME = "res.map.internet.done";
        private const string DOWNLOAD_FAILED_EVENT_NAME = "res.map.download.failed";
        private const string DOWNLOAD_CANCELED_EVENT_NAME = "res.map.download.canceled";

        private const string INTERNET_ATTEMPT_EVENT_NAME = "res.map.download.attempt";
        private const string NO_MEMORY_EVENT_NAME = "res.map.memory.need";
        #endregion

        protected Action _onFeaturesDownload;
        protected Action _onError;
        protected Action<int, int> _onRefresh;

        protected BundleJsonList _currentBundleJsonList;
        /// <summary>
        /// Sum of Size over bundles whose versions differ, added by GetDownloadSize;
        /// DoCheckStorageSize treats it as bytes.
        /// </summary>
        protected int _downloadTotal;
        protected int _downloadCurrent;
        protected Coroutine _checkInternetConnectionCoroutine;

        protected State _currentState;
        /// <summary>
        /// Request used by DownloadAssetBundle; each retry replaces it with a new request.
        /// </summary>
        protected UnityWebRequest _currentUWR;

        [Inject] WindowsController _windowsController;
        [Inject] OnBack _onBack;
        [Inject] AnalyticsManager _analytics;
        [Inject] protected IDataService _dataService;
        int _triesCount = 0;
        AssetBundleManifest _currentManifest;
        int _prevDownloadCurrent;
        bool _isNoInternetWindowOpen;
        /// <summary>
        /// One flag per progress bucket 0..EVENT_STEPS-1, so each percent event fires at most once
        /// for this component.
        /// </summary>
        bool[] _isSendEvents = new bool[EVENT_STEPS];

        public abstract void LoadModules(Action onDownload, Action<int, int> onRefresh, Action onError, Action onCancel);
        public abstract void LoadCachedModules(Action onDownload, Action<int, int> onRefresh);

        /// <summary>
        /// Runs the full load in stages, reporting through _onRefresh with the second argument as
        /// the stage: 1 for local bundle files, 2 for manifest files, 3 for ordered bundle
        /// requests, and (1, 0) at the end.
        /// </summary>
        protected IEnumerator GetBundlesData()
        {
            Debug.Log("Getting manifest");
            yield return GetManifest();

            // GetManifest leaves the list null when the request fails or the JSON cannot be
            // parsed, so the sequence stops here.
            if (_currentBundleJsonList == null)
            {
                Debug.LogError("Couldn't get manifest. Ending sequence");
                if (_onError != null)
                {
                    _onError();
                }

                yield break;
            }

            // Blocks until _downloadCurrent reaches _downloadTotal.
            yield return CheckDownload();

            var directory = Constants.GetLocalAssetBundlePath();
            var filesAssetBundle = System.IO.Directory.GetFiles(directory);
            var filesManifest = System.IO.Directory.GetFiles(directory + "/Manifest");

            var totalFilesCount = filesAssetBundle.Length + filesManifest.Length;

            Debug.Log("Loading: " + totalFilesCount);

            Debug.Log("Loading downloaded files (" + filesAssetBundle.Length + ")");
            var asyncOperations = new AsyncOperation[filesAssetBundle.Length];
            for (var i = 0; i < filesAssetBundle.Length; i++)
            {
                if (_onRefresh != null)
                {
                    _onRefresh((int)Mathf.InverseLerp(0, filesAssetBundle.Length - 1, i), 1);
                }

                // Each local file starts its own async load; one frame is yielded per file so the
                // loads are spread across frames.
                asyncOperations[i] = AssetBundle.LoadFromFileAsync(filesAssetBundle[i]);

                Resources.UnloadUnusedAssets();

                yield return null;
            }

            // A null entry also counts as not done, so the wait covers every slot in the array.
            yield return new WaitUntil(() =>
            {
                for (var i = 0; i < asyncOperations.Length; i++)
                {
                    if (asyncOperations[i] == null || !asyncOperations[i].isDone)
                    {
                        return false;
                    }
                }

                return true;
            });

            Debug.Log("Loading downloaded manifests (" + filesManifest.Length + ")");
            for (var i = 0; i < filesManifest.Length; i++)
            {
                if (_onRefresh != null)
                {
                    _onRefresh((int)Mathf.InverseLerp(0, filesManifest.Length - 1, i), 2);
                }

                var path = "file:///" + filesManifest[i];

                var href = new Uri(path).AbsoluteUri;
                var www = new WWW(href);

                while (!www.isDone)
                {
                    yield return null;
                }

                Resources.UnloadUnusedAssets();
            }

            // When a features callback is set, it replaces the ordered remote load below.
            if (_onFeaturesDownload != null)
            {
                _onFeaturesDownload();

                yield break;
            }

            if (_currentBundleJsonList == null)
            {
                Debug.Log("Loading: (complete)");

                if (_onRefresh != null)
                {
                    _onRefresh(1, 0);
                }

                yield break;
            }

            // Adds the size of changed bundles to _downloadTotal before sorting.
            GetDownloadSize();

            var sortedBundles = new List<BundleJson>();

            Debug.Log("Sorting bundles");
            SortRecursively();
            // After SortRecursively the list holds dependencies ahead of their dependents, so
            // bundles are requested in that order.
            sortedBundles = new List<BundleJson>(_currentBundleJsonList);

            var manifestPaths = new string[_currentBundleJsonList.Count];
            for (var i = 0; i < manifestPaths.Length; i++)
            {
                manifestPaths[i] = _currentBundleJsonList[i].Path;
            }

            var bundles = new AssetBundle[sortedBundles.Count];

            Debug.Log("Loading: " + sortedBundles.Count);
            for (var i = 0; i < sortedBundles.Count; i++)
            {
                Debug.Log(sortedBundles[i].Filename + " - " + sortedBundles[i].Version + " or " + sortedBundles[i].Loading);

                if (_onRefresh != null)
                {
                    _onRefresh((int)Mathf.InverseLerp(0, sortedBundles.Count - 1, i), 3);
                }

                // Picks the first path that contains the bundle's Filename; First throws if no
                // path contains it.
                var path = manifestPaths.First(p => p.IndexOf(sortedBundles[i].Filename) != -1);
                var www = UnityWebRequestAssetBundle.GetAssetBundle(path);
                www.SendWebRequest();

                while (!www.isDone)
                {
                    yield return null;
                }

                // One failed request ends the whole sequence, and the remaining bundles are not
                // requested.
                if (www.isHttpError || www.isNetworkError)
                {
                    Debug.LogError(www.error);
                    if (_onError != null)
                    {
                        _onError();
                    }

                    yield break;
                }

                bundles[i] = DownloadHandlerAssetBundle.GetContent(www);

                yield return null;
            }

            if (_onRefresh != null)
            {
                _onRefresh(1, 0);
            }
        }

        /// <summary>
        /// Downloads a bundle from the base URL and writes its bytes to the local bundle path. On
        /// failure it calls itself again; _triesCount starts at 0 and is only increased here, so
        /// from a fresh count there are six attempts (initial plus five retries) before onError
        /// runs.
        /// </summary>
        protected IEnumerator DownloadAssetBundle(string bundleName, Action onError)
        {
            _currentUWR = UnityWebRequest.Get(Constants.BASE_ASSET_BUNDLE_URL + bundleName);
            yield return _currentUWR.SendWebRequest();

            if (_currentUWR.isHttpError || _currentUWR.isNetworkError)
            {
                // The check comes before the increment: failures at counts 0 through 4 retry, and
                // the failure at count 5 reports the error.
                if (_triesCount > 4)
                {
                    if (onError != null)
                    {
                        onError();
                    }
                    yield break;
                }
                _triesCount++;

                yield return DownloadAssetBundle(bundleName, onError);
                yield break;
            }

            var path = System.IO.Path.GetFullPath(Constants.GetLocalAssetBundlePath() + bundleName);
            System.IO.File.WriteAllBytes(path, _currentUWR.downloadHandler.data);

            _currentUWR.Dispose();
        }

        /// <summary>
        /// Deletes every top-level file in the cached bundle folder except those whose path
        /// contains the manifest bundle name; subfolders are left as they are.
        /// </summary>
        public static void ClearPartialAssetBundles()
        {
            var directory = Constants.GetCachedAssetBundlePath();
            var files = System.IO.Directory.GetFiles(directory);
            foreach (var f in files)
            {
                if (f.Contains(Constants.MANIFEST_BUNDLE_NAME))
                {
                    continue;
                }

                System.IO.File.Delete(f);
            }
        }

        /// <summary>
        /// Passes the download to Downloading.Download, targeting the cached bundle folder;
        /// checkCanceled always returns false, so the download cannot be cancelled from here, and
        /// failures reach onError after being logged.
        /// </summary>
        protected IEnumerator DownloadFilePartial(string fileName, Action onError)
        {
            Debug.Log("IANU DownloadFilePartial: " + fileName + " width " + Downloading.GetUrl(fileName));
            yield return Downloading.Download(
                url: Downloading.GetUrl(fileName),
                filePathTo: System.IO.Path.GetFullPath(Constants.GetCachedAssetBundlePath() + fileName),
                onSuccess: () => Debug.Log("IXUW Success"),
                onError: x => { Debug.Log("IMAI Failed: " + x); if (onError != null) { onError(); } },
                checkCanceled: () => false);
        }

        protected IEnumerator DownloadAssetBundlePartialLocal(string bundleName, string path)
        {
            yield return DownloadFromStreamingAsset(bundleName);
        }

        IEnumerator DownloadFromStreamingAsset(string bundleName)
        {
            yield break;
        }

        /// <summary>
        /// Waits one frame, then copies a bundle file from the remote bundle path to the local one
        /// by reading all of it into memory; if the source is missing it only logs and writes
        /// nothing.
        /// </summary>
        protected IEnumerator DownloadAssetBundleLocalAsync(string bundleName)
        {
            yield return null;
            {
                var path = System.IO.Path.GetFullPath(Constants.GetRemoteAssetBundlePath() + bundleName);
                if (!System.IO.File.Exists(path))
                {
                    Debug.Log("File with AssetBundles not found!");
                    yield break;
                }

                var fileData = System.IO.File.ReadAllBytes(path);
                var outFile = System.IO.Path.GetFullPath(Constants.GetLocalAssetBundlePath() + bundleName);
                System.IO.File.WriteAllBytes(outFile, fileData);
                yield break;
            }
        }

        /// <summary>
        /// Selects bundles whose local version string differs from the server version and adds
        /// their sizes to _downloadTotal without resetting it first. For example, A (server 2,
        /// local "2", size 100) is skipped, and B (server 3, no local entry, size 50) adds 50.
        /// </summary>
        protected void GetDownloadSize()
        {
            Debug.Log("Getting download size... " + string.Join(",", _currentBundleJsonList.Select(item => item.Filename).ToArray()));
            var sortedBundles = new List<BundleJson>();

            for (var i = 0; i < _currentBundleJsonList.Count; i++)
            {
                // Local entries whose version starts with "@" are ignored; SingleOrDefault gives
                // null when none remain, which never equals the server version, and throws if more
                // than one remains.
                var localVersion = Constants.GetPlas().Items(_currentBundleJsonList[i].Filename).Where(item => !item.Value.Version.StartsWith("@"))
                    .Select(item => item.Value.Version).SingleOrDefault();

                var serverVersion = _currentBundleJsonList[i].Version;

                if (localVersion != serverVersion.ToString())
                {
                    if (_currentBundleJsonList[i].Path == "http://static.example/Map/3273/AssetBundles/Windows/Maps/44/Environment.unity3d")
                    {
                        Debug.Log("Local version: " + Constants.GetPlas().Items(_currentBundleJsonList[i].Filename).Count);

                        Debug.Log(_currentBundleJsonList[i].Path);
                    }

                    sortedBundles.Add(_currentBundleJsonList[i]);
                }
            }

            Debug.Log("To download: " + sortedBundles.Count + "/" + _currentBundleJsonList.Count);

            for (var i = 0; i < sortedBundles.Count; i++)
            {
                _downloadTotal += sortedBundles[i].Size;
            }
        }

        /// <summary>
        /// Depth-first, post-order visit: every dependency is placed in output before the bundle
        /// itself. For example, A depending on B and B depending on C gives C, B, A. stack is the
        /// path text from the root, and nesting counts the calls made since the root; both are only
        /// used in the exception message.
        /// </summary>
        void SortRecursively(BundleJson bundle, List<BundleJson> output, ref string stack, ref int nesting)
        {
            // A bundle whose Filename already appears in the path text means a cycle, and the
            // whole sort throws.
            if (stack.Contains(bundle.Filename))
            {
                throw new Exception("Circular dependency found: " + bundle.Filename + " in " + stack + " (" + nesting + ")");
            }

            stack += " -> " + bundle.Filename;
            ++nesting;

            Debug.Log("Depencencies " + string.Join(",", bundle.Dependencies.Select(x => x.Filename).ToArray()));

            var dependencies = bundle.Dependencies;

            foreach (var dependency in dependencies)
            {
                // Dependencies are skipped by Filename match, while the bundle itself is checked
                // with Contains below, so a bundle listed both as a top-level entry and as a
                // dependency is added once.
                if (!output.Any(x => x.Filename.Equals(dependency.Filename)))
                {
                    SortRecursively(dependency, output, ref stack, ref nesting);
                }
            }

            if (!output.Contains(bundle))
            {
                output.Add(bundle);
            }
        }

        /// <summary>
        /// Rebuilds _currentBundleJsonList in dependency order, in place, so references to the same
        /// list see the new order. The list must be non-null.
        /// </summary>
        protected void SortRecursively()
        {
            var output = new List<BundleJson>();

            for (var i = 0; i < _currentBundleJsonList.Count; i++)
            {
                var current = _currentBundleJsonList[i];
                if (output.Contains(current))
                {
                    continue;
                }

                Debug.Log("Sort the bundle: " + current.Filename);
                // Each top-level bundle starts with an empty path and a zero count, so cycle
                // detection is limited to one root's walk.
                var stack = string.Empty;
                var nesting = 0;
                SortRecursively(current, output, ref stack, ref nesting);
            }

            _currentBundleJsonList.Clear();
            _currentBundleJsonList.AddRange(output);
        }

        void DebugJsonList()
        {
        }

        /// <summary>
        /// Requests the manifest as an asset bundle, reads its ManifestData text asset and parses
        /// it into _currentBundleJsonList. If parsing throws, the exception is logged and the list
        /// keeps its previous value.
        /// </summary>
        protected IEnumerator GetManifest()
        {
            Debug.Log("Starting request manifest from url: " + Constants.GetManifestUrl(Constants.USE_REMOTE_SERVER_URL));
            var h = UnityWebRequestAssetBundle.GetAssetBundle(Constants.GetManifestUrl(Constants.USE_REMOTE_SERVER_URL));
            yield return h.SendWebRequest();

            if (h.isHttpError || h.isNetworkError)
            {
                Debug.Log(h.error + "(d = " + h.GetResponseHeaders() + "/ e = " + h.result + "/" + Constants.USE_REMOTE_SERVER_URL + "/" + Constants.GetManifestUrl(Constants.USE_REMOTE_SERVER_URL));
                if (_onError != null)
                {
                    _onError();
                }

                yield break;
            }

            var bundles = DownloadHandlerAssetBundle.GetContent(h);
            h.Dispose();

            var manifestData = bundles.LoadAsset<TextAsset>("ManifestData");
            var json = manifestData.text;

            Debug.Log(json);

            try
            {
                _currentBundleJsonList = BundleJsonListHelper.DeserializeFromPhp(json);
            }
            catch (Exception ex)
            {
                Debug.LogError(ex + "/ te" + json);
            }

            //Clear playerpref data
            var offset = PlayerPrefs.GetInt(OFFSET_ON_QUIT_KEY, 0);

            // Resumes progress from a stored offset. For example, with an offset of 300 and a
            // total of 1000, current becomes 300 and the total becomes 700.
            _downloadCurrent = offset;

            if (_downloadCurrent != 0)
            {
                Debug.Log("Exit happened during the process. Coount is: " + _downloadCurrent);

                _downloadTotal -= _downloadCurrent;
                PlayerPrefs.SetInt(OFFSET_ON_QUIT_KEY, 0);
            }

            yield return null;
        }

        protected void StartCheckInternetConnection()
        {
        }

        /// <summary>
        /// Can be called repeatedly; with no running check it does nothing.
        /// </summary>
        protected void StopCheckInternetConnection()
        {
            if (_checkInternetConnectionCoroutine == null)
            {
                return;
            }

            StopCoroutine(_checkInternetConnectionCoroutine);
            _checkInternetConnectionCoroutine = null;
        }

        /// <summary>
        /// Runs the check as a coroutine on this component, so the result arrives later through
        /// onCheck.
        /// </summary>
        public void CheckStorageSize(float coef, Action<bool> onCheck)
        {
            StartCoroutine(DoCheckStorageSize(coef, onCheck));
        }

        /// <summary>
        /// Only Android compares sizes; every other platform reports true at once. onCheck is
        /// invoked directly and must be non-null.
        /// </summary>
        protected IEnumerator DoCheckStorageSize(float coef, Action<bool> onCheck)
        {
            Debug.Log("size is " + _downloadTotal);
            Debug.Log("size is 1" + (_downloadTotal * coef));

            if (Application.platform == RuntimePlatform.Android)
            {
                var freeSpaceInMB = AndroidStorage.GetFreeStorageSpaceMb();
                // Converts bytes to MB with 1024*1024. For example, 52428800 bytes with coef 1.5
                // gives 75 MB, and 60 MB free opens the popup and reports false.
                var size = (int)(_downloadTotal * coef / 1048576f);

                Debug.Log("Target size " + size + " /free: " + freeSpaceInMB);

                if (freeSpaceInMB < size)
                {
                    OpenNotEnoughSpacePopup(size);
                    onCheck(false);
                    yield break;
                }
            }

            onCheck(true);
        }

        /// <summary>
        /// Waits frame by frame until _downloadCurrent is advanced to _downloadTotal elsewhere, and
        /// pauses while the time scale is 0. If current is already at or past the total it ends at
        /// once.
        /// </summary>
        IEnumerator CheckDownload()
        {
            while (_downloadCurrent < _downloadTotal)
            {
                if (Time.timeScale == 0f)
                {
                    yield return new WaitUntil(() => Time.timeScale > 0f);
                }

                SendPercentEvent(_downloadCurrent / (float)_downloadTotal);
                yield return null;
            }
        }

        public void SendEventNoInternet()
        {
            SendEvent(NO_INTERNET_EVENT_NAME, "appload");
        }

        void SendEventWithPercent(string eventName)
        {
            // The progress value is floored to a whole percent. For example, 450 of 1000 is sent
            // as "45%".
            _analytics.TrackEvent(eventName, new Dictionary<string, string>
            {
                {"progress", string.Format("{0}%", (int) Math.Floor(_downloadCurrent / (float) _downloadTotal * 100))}
            });
        }

        protected void SendEventNormalInternet()
        {
            SendEvent(NORMAL_INTERNET_EVENT_NAME, "appload");
        }

        protected void SendEventCancelDownload()
        {
            SendEvent(DOWNLOAD_CANCELED_EVENT_NAME, "appload");
        }

        protected void SendEventFailedDownload()
        {
            SendEvent(DOWNLOAD_FAILED_EVENT_NAME, "appload");
        }

        void SendEvent(string @event, string param, string value = "")
        {
            _analytics.TrackEvent(@event, param, value);
        }

        /// <summary>
        /// Sends the download event once per fifth of progress. With EVENT_STEPS 6 each step is
        /// 0.2, so 0.45 falls into bucket 2 (floor of 2.25). Bucket 0 is marked at once and never
        /// sent, and 1.0 gives bucket 5, which is still sent. The event carries the current
        /// percent, not the bucket.
        /// </summary>
        protected void SendPercentEvent(float progress)
        {
            progress = Mathf.Clamp01(progress);

            _isSendEvents[0] = true;

            var eventStepPercent = 1f / (EVENT_STEPS - 1);
            var progressPercent = Mathf.FloorToInt(progress / eventStepPercent);

            if (progressPercent > 0 && progressPercent < EVENT_STEPS && !_isSendEvents[progressPercent])
            {
                _isSendEvents[progressPercent] = true;
                SendEventWithPercent(DOWNLOAD_EVENT_NAME);

                Debug.Log(DOWNLOAD_EVENT_NAME + " " + progressPercent);
            }
        }
    }
}
