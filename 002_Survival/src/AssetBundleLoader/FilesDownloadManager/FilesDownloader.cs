/*
 * Reads a bundle list from the JSON file in the download folder and compares it with the versions
 * kept in PlayerPrefs. It then downloads missing or outdated bundles one by one in a coroutine and
 * records their versions afterwards. The calls depend on each other in order:
 * LoadPackInfoFromServer sets the pack info, and GetCashedFilesAsync fills the to-download list
 * from it. CheckSizeOfArchive, DownloadFilesAsync and GetInfoFromPairs then read that list.
 * Progress goes to the one listener set by Listen as FileDownloadState values, while Info and the
 * two counters give the numbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AssetBundleLoader.DownloadManager;
using AssetBundleLoader.FileDownloader;
using AssetBundleLoader.Old;
using AssetBundleLoader.SizeGetter;
using AssetBundleLoader.SpaceManager;
using BrisaFen.Editor;
using UnityEngine;
using UnityEngine.Networking;

namespace AssetBundleLoader.FilesDownloadManager
{
    /// <summary>
    /// Downloads the pack's files from the server into the download folder, one after another, and
    /// keeps the version of each file it has (in the player's prefs).
    /// </summary>
    public class FilesDownloader : IFilesDownloader
    {
        /// <summary>
        /// A file named x keeps its version under this prefix plus x.
        /// </summary>
        private const string VERSION_KEY = "AssetBundles.Version.";

        /// <summary>
        /// Only one listener is kept; Listen replaces the previous one.
        /// </summary>
        private Action<FileDownloadState> _downloadCallback;
        private Coroutine _routine;
        private BundleJsonList _packInfo;
        private List<BundleJson> _toDownload = new List<BundleJson>();

        public int GetTotalDownload { get; private set; }

        public int GetCurrentDownloaded { get; private set; }

        public bool IsDownloading { get; private set; }

        public ProgressInfo Info { get; } = new ProgressInfo();

        /// <summary>
        /// Every .unity3d file in the download and extract folders, subfolders included; a missing
        /// folder is skipped.
        /// </summary>
        public string[] CachedBundlesManager =>
            new[] { Constants.PathToDownload, Constants.PathToExtract }.Where(Directory.Exists)
                .SelectMany(x => Directory.GetFiles(x, "*.unity3d", SearchOption.AllDirectories)).ToArray();

        /// <summary>
        /// Each file goes into path under the bundle name taken from its URL.
        /// </summary>
        public void StartDownload(string[] urls, string path) =>
            Start(urls, urls.Select(x => Path.Combine(path, UrlUtils.GetBundleName(x))).ToArray());

        public void StartDownload(string url, string path) => Start(new[] { url }, new[] { path });

        public void StopDownload()
        {
            // When idle, nothing is stopped and no Cancel is reported.
            if (!IsDownloading)
                return;

            CoroutineContainer.GetContainer().StopCoroutine(_routine);
            IsDownloading = false;
            // A pending DownloadFilesAsync task then completes too, since its waiter watches only
            // IsDownloading.
            Report(FileDownloadState.Cancel);
        }

        public void Listen(Action<FileDownloadState> downloadCallback) => _downloadCallback = downloadCallback;

        public Task<(BundleJsonList, bool)> LoadPackInfoFromServer(int id)
        {
            var path = Constants.PathToDownloadFull(Constants.JsonFileName);
            _packInfo = File.Exists(path) ? JsonUtility.FromJson<BundleJsonList>(File.ReadAllText(path)) : null;
            // The flag is true only when a list was read and its JsonList is not null.
            return Task.FromResult((_packInfo, _packInfo?.JsonList != null));
        }

        public Task<(string[], bool)> GetCashedFilesAsync()
        {
            // Without pack info, the to-download list keeps its old contents.
            if (_packInfo?.JsonList == null)
                return Task.FromResult((new string[0], false));

            // A file counts as cached only when it is on disk with a matching stored version: a
            // stored 3 against a listed 4 puts the file in the list again.
            _toDownload = _packInfo.JsonList.Where(x => !IsCached(x)).ToList();
            var cached = _packInfo.JsonList.Where(IsCached).Select(x => x.Name).ToArray();
            return Task.FromResult((cached, true));
        }

        public Task<bool> CheckSizeOfArchive() =>
            Task.FromResult(SpaceController.IsSpaceEnough(_toDownload.Sum(x => x.Size) / (1024 * 1024)));

        public Task DownloadFilesAsync()
        {
            // An empty list completes at once, with no events.
            if (_toDownload.Count == 0)
                return Task.CompletedTask;

            var done = new TaskCompletionSource<bool>();
            StartDownload(_toDownload.Select(x => Constants.ServerUrlFull(x.Name)).ToArray(), Constants.PathToDownload);
            // The task is always completed with true, whether the run finished, failed or was
            // stopped.
            CoroutineRunner.Start(WaitDownloading(done));
            return done.Task;
        }

        public bool GetInfoFromPairs()
        {
            if (IsDownloading)
                return false;

            // Only files present on disk get the listed version.
            foreach (var file in _toDownload.Where(x => File.Exists(Constants.PathToDownloadFull(x.Name))))
                PlayerPrefs.SetInt(VERSION_KEY + file.Name, file.Version);
            return true;
        }

        private static bool IsCached(BundleJson file) =>
            File.Exists(Constants.PathToDownloadFull(file.Name)) && PlayerPrefs.GetInt(VERSION_KEY + file.Name, -1) == file.Version;

        private void Start(string[] urls, string[] paths)
        {
            IsDownloading = true;
            GetTotalDownload = urls.Length;
            GetCurrentDownloaded = 0;
            Info.Value = 0f;
            _routine = CoroutineRunner.Start(Download(urls, paths));
        }

        private IEnumerator Download(string[] urls, string[] paths)
        {
            Report(FileDownloadState.DownloadStart);

            for (var i = 0; i < urls.Length; i++)
            {
                using (var request = new UnityWebRequest(urls[i], "GET") { downloadHandler = new DownloadHandlerFile(paths[i]) })
                {
                    yield return request.SendWebRequest();

                    // The first failure ends the run: earlier files stay, and later ones are not
                    // requested.
                    if (request.result != UnityWebRequest.Result.Success)
                    {
                        Debug.LogWarning("Download failed: " + urls[i] + " " + request.error);
                        IsDownloading = false;
                        Report(FileDownloadState.Error);
                        yield break;
                    }
                }

                GetCurrentDownloaded++;
                // Progress counts files, not bytes: 2 of 5 done gives 0.4.
                Info.Value = (float) GetCurrentDownloaded / GetTotalDownload;
                Report(FileDownloadState.DownloadInProgress);
            }

            IsDownloading = false;
            Report(FileDownloadState.DownloadDone);
        }

        private IEnumerator WaitDownloading(TaskCompletionSource<bool> done)
        {
            while (IsDownloading)
                yield return null;

            done.SetResult(true);
        }

        private void Report(FileDownloadState state) => _downloadCallback?.Invoke(state);
    }
}
