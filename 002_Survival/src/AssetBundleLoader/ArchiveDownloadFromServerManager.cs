/*
 * Drives a content download and reports its progress as a sequence of GlobalDownloadState values.
 * Download fetches a pack file list through the files downloader, and when that transfer reports
 * it has stopped, the callback starts StartDownload. StartDownload then awaits pack info, the
 * local cache comparison, the file downloads and bundle indexing in turn, setting a state before
 * each step. Every state is written onto the downloader's own progress object, which both Info and
 * _info return. RefreshProgress is the one place listeners hear a state, and it runs OnAllDone
 * first whenever that state is final. A second path works from a local archive through the static
 * archive manager and extracts it unless it is already cached.
 */
using System;
using Acme.Cloud.DataService.Interfaces;
using Acme.Localization.Controllers;
using AssetBundleLoader.DownloadManager;
using AssetBundleLoader.FileDownloader;
using AssetBundleLoader.FilesDownloadManager;
using AssetBundleLoader.ProgressView;
using UnityEngine;

namespace AssetBundleLoader
{
    public class ArchiveDownloadFromServerManager : IDownloadManager
    {
        private readonly OneArchiveProxyManager _archiveManager;
        private readonly ResourcesController.ScriptableLoader _scriptableLoader;
        private readonly AssetsFromDownloadBundlesSortedLoader _assetsLoader;
        private readonly IProgressView _progressView;
        private readonly IDataService _dataService;
        private readonly IFilesDownloader _filesDownloader;
        private readonly LocalizationManager _localization;

        #region Handlers

        /// <summary>
        /// Holds the listeners added by Listen; each one receives every state RefreshProgress
        /// reports, and it stays null until the first Listen call.
        /// </summary>
        private Action<GlobalDownloadState> _globalProgressCallback;

        #endregion

        #region Progress

        /// <summary>
        /// Returns the same object as Info. The assignments below set a member of the returned
        /// value, so ProgressInfo is a reference type and those writes change the downloader's own
        /// progress record.
        /// </summary>
        private ProgressInfo _info => _filesDownloader.Info;

        #endregion

        /// <summary>
        /// Pack id passed to both LoadPackInfoFromServer and LoadPackInfoFromArchive.
        /// </summary>
        private int _id;
        public ProgressInfo Info => _filesDownloader.Info;

        /// <summary>
        /// Static, so every instance of this class shares it. Each Download call replaces it with a
        /// new manager, and the archive path and DownloadFilesProgressCallback use whichever one
        /// was made last.
        /// </summary>
        private static ArchiveManager.ArchiveManager _cachedArchiveManager;

        /// <summary>
        /// Only starts the file-list transfer and shows the animation; the rest of the chain runs
        /// from DownloadArchiveDataProgressCallback.
        /// </summary>
        public void Download(bool background)
        {
            _cachedArchiveManager = new ArchiveManager.ArchiveManager();
            StartGetArchiveData();
            _progressView.ShowProgressAnim();
        }

        /// <summary>
        /// Uses +=, so repeated calls chain listeners instead of replacing them.
        /// </summary>
        public void Listen(Action<GlobalDownloadState> globalProgressCallback) =>
            _globalProgressCallback += globalProgressCallback;

        /// <summary>
        /// Error states are neither AllDone nor AllDoneWithError, so this refresh does not run
        /// OnAllDone and the progress view stays up.
        /// </summary>
        private void ErrorOut(GlobalDownloadState state)
        {
            _filesDownloader.StopDownload();
            _info.State = state;
            RefreshProgress();
        }

        /// <summary>
        /// Downloads the pack's file list from the server; its end starts the files' download.
        /// </summary>
        private void StartGetArchiveData()
        {
            // The callback is registered before the transfer starts, so the end of this transfer
            // reaches it.
            _filesDownloader.Listen(DownloadArchiveDataProgressCallback);
            _filesDownloader.StartDownload(Constants.ServerUrlFull(Constants.JsonFileName),
                Constants.PathToDownloadFull(Constants.JsonFileName));
        }

        /// <summary>
        /// Returns false and changes nothing when no transfer is running; otherwise it stops the
        /// transfer and reports DownloadCancel.
        /// </summary>
        public bool CancelDownload()
        {
            if (!_filesDownloader.IsDownloading)
                return false;

            _filesDownloader.StopDownload();
            _info.State = GlobalDownloadState.DownloadCancel;
            RefreshProgress();
            return true;
        }

        /// <summary>
        /// Callers cannot await this async void method. Each failed step calls ErrorOut and
        /// returns, so no later step runs; a clean run reports ReceivingInfo, ComputingLocalFiles,
        /// Downloading, Finishing and then AllDone or AllDoneWithError.
        /// </summary>
        private async void StartDownload()
        {
            _localization.clear();
            _info.State = GlobalDownloadState.ReceivingInfo;
            RefreshProgress();

            // Item2 is the success flag; false ends the chain with state Info.
            var loadInfo = await _filesDownloader.LoadPackInfoFromServer(_id);

            if (!loadInfo.Item2)
            {
                ErrorOut(GlobalDownloadState.Info);
                return;
            }

            _info.State = GlobalDownloadState.ComputingLocalFiles;
            RefreshProgress();

            // Item2 again flags success; the pair data itself stays inside the downloader.
            var pairs = await _filesDownloader.GetCashedFilesAsync();

            if (!pairs.Item2)
            {
                ErrorOut(GlobalDownloadState.GetCashData);
                return;
            }

            await _filesDownloader.CheckSizeOfArchive();

            _info.State = GlobalDownloadState.Downloading;
            RefreshProgress();

            // Hands the downloader's reports for the file transfers to
            // DownloadFilesProgressCallback.
            _filesDownloader.Listen(DownloadFilesProgressCallback);
            await _filesDownloader.DownloadFilesAsync();

            // A file that did not come ends the download in an error, not in AllDone.
            if (_filesDownloader.GetCurrentDownloaded < _filesDownloader.GetTotalDownload)
            {
                ErrorOut(GlobalDownloadState.DownloadError);
                return;
            }
            
            _info.State = GlobalDownloadState.EquationIndex;
            // Polls once per Awaiters.Second until the downloader reports the pair information
            // ready, with no limit on the number of tries.
            while (!_filesDownloader.GetInfoFromPairs())
            {
                await Awaiters.Second;
            }

            // EquationIndex and ComputingBundlesInformation are set without a refresh, so
            // listeners next hear Finishing.
            _info.State = GlobalDownloadState.ComputingBundlesInformation;
            var result = await _assetsLoader.LoadBundleList(_filesDownloader.CachedBundlesManager);
            _info.State = GlobalDownloadState.Finishing;
            RefreshProgress();

            // The final state is reported too, so listeners hear it and OnAllDone runs.
            if (!result.Item2)
                _info.State = GlobalDownloadState.AllDoneWithError;
            else
                _info.State = GlobalDownloadState.AllDone;
            RefreshProgress();
        }

        /// <summary>
        /// Reports ArchiveDownloading and goes straight to extraction; nothing is fetched here.
        /// </summary>
        private void StartDownloadArchive()
        {
            _info.State = GlobalDownloadState.ArchiveDownloading;
            RefreshProgress();
            
            StartExtractArchive();
        }

        private async void StartExtractArchive()
        {
            // Item1 says whether the archive is already cached and Item2 whether the check
            // succeeded; only both true skips extraction.
            var cashed = await _cachedArchiveManager.IsCachedAsync();
            if (cashed.Item2 && cashed.Item1)
            {
                StartExtractResources();
                return;
            }

            _info.State = GlobalDownloadState.ArchiveExtracting;
            RefreshProgress();
            
            // Error is read as soon as StartExtract returns. ExtractArchiveProgressCallback also
            // reacts to extraction reports and can call ErrorOut or StartExtractResources itself.
            _cachedArchiveManager.StartExtract(ExtractArchiveProgressCallback);

            if (_cachedArchiveManager.Error)
            {
                ErrorOut(GlobalDownloadState.ArchiveExtractError);
                return;
            }

            StartExtractResources();
        }

        /// <summary>
        /// Follows StartDownload's steps but reads pack info and cached files from the archive
        /// manager, with no file transfers.
        /// </summary>
        private async void StartExtractResources()
        {
            _info.State = GlobalDownloadState.ReceivingInfo;
            RefreshProgress();
            
            var loadInfo = await _cachedArchiveManager.LoadPackInfoFromArchive(_id);

            if (!loadInfo.Item2)
            {
                ErrorOut(GlobalDownloadState.Info);
                return;
            }

            _info.State = GlobalDownloadState.ComputingLocalFiles;
            RefreshProgress();

            var pairs = await _cachedArchiveManager.GetCashedFilesAsync();

            if (!pairs.Item2)
            {
                ErrorOut(GlobalDownloadState.GetCashData);
                return;
            }

            await _cachedArchiveManager.CheckSizeOfArchive();

            if (_cachedArchiveManager.ToDownload.Length != 0)
            {
                _info.State = GlobalDownloadState.Downloading;
                ErrorOut(GlobalDownloadState.Info);
                return;
            }

            _info.State = GlobalDownloadState.EquationIndex;
            _cachedArchiveManager.GetInfoFromPairs();

            _info.State = GlobalDownloadState.ComputingBundlesInformation;
            var result = await _cachedArchiveManager.IndexationResources();
            _info.State = GlobalDownloadState.Finishing;
            RefreshProgress();

            if (!result)
                _info.State = GlobalDownloadState.AllDoneWithError;
            else
                _info.State = GlobalDownloadState.AllDone;
            RefreshProgress();
        }

        #region From Source Callbacks

        /// <summary>
        /// Ignores reports while the file list is still transferring; the first report with
        /// Download false starts StartDownload.
        /// </summary>
        private void DownloadArchiveDataProgressCallback(FileDownloadState state)
        {
            if (state.Download)
                return;

            StartDownload();
        }

        /// <summary>
        /// Indexes through the static archive manager once the file transfers stop. The final
        /// AllDone or AllDoneWithError value is stored without a refresh here, so OnAllDone runs
        /// only when a later RefreshProgress reads it.
        /// </summary>
        private async void DownloadFilesProgressCallback(FileDownloadState state)
        {
            if (state.Download)
                return;

            _info.State = GlobalDownloadState.EquationIndex;
            while (!_filesDownloader.GetInfoFromPairs())
            {
            }

            _info.State = GlobalDownloadState.ComputingBundlesInformation;
            var result = await _cachedArchiveManager.IndexationResources();

            _info.State = GlobalDownloadState.Finishing;
            RefreshProgress();

            if (result)
                _info.State = GlobalDownloadState.AllDone;
            else
                _info.State = GlobalDownloadState.AllDoneWithError;
        }

        /// <summary>
        /// Any state other than ArchiveExtractError goes on to StartExtractResources.
        /// </summary>
        private void ExtractArchiveProgressCallback(ArchiveManager.ArchiveExtractState state)
        {
            if (state.State == GlobalDownloadState.ArchiveExtractError)
            {
                ErrorOut(GlobalDownloadState.ArchiveExtractError);
                return;
            }

            StartExtractResources();
        }

        #endregion

        #region From Mono Callbacks

        /// <summary>
        /// Any asset load report leads straight to OnAllDone, whatever its state.
        /// </summary>
        private void AssetLoadProgressCallback(AssetLoader.AssetLoadState state) => OnAllDone();

        #endregion

        /// <summary>
        /// Runs on every refresh in a final state and destroys the progress view's GameObject when it
        /// is a MonoBehaviour, so a second call reaches a destroyed view.
        /// </summary>
        private void OnAllDone()
        {
            _localization.clear();

            Debug.LogWarning("REFRESH LOCALIZATION EXCEPTION RE DOWNLOAD IS VALID/DOWNLOADED FALSE :(");
            // Detaches from the downloader before the config and language are loaded from the
            // bundles.
            _filesDownloader.Listen(null);

            AssetManager.LoadConfigFromAssetBundle();
            AssetManager.LoadLanguageFromAssetBundle();

            _progressView.HideProgressAnim();
            // A progress view that is a MonoBehaviour goes with its GameObject; the HUD's is only hidden.
            if (_progressView is MonoBehaviour view)
                UnityEngine.Object.Destroy(view.gameObject);
        }

        private void RefreshProgress()
        {
            // OnAllDone runs before the listeners are invoked, so by the time they see a final
            // state, localization and config have been reloaded and the view hidden.
            if (_info.State == GlobalDownloadState.AllDone ||
                _info.State == GlobalDownloadState.AllDoneWithError)
                OnAllDone();

            _globalProgressCallback?.Invoke(_info.State);
        }
    }
}
