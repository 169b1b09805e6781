using System;
using AssetBundleLoader.Analytics;
using AssetBundleLoader.DownloadManager;
using AssetBundleLoader.FileDownloader;
using AssetBundleLoader.Signals;
using AssetBundleLoader.SpaceManager;
using DefaultNamespace.ModernQuestsSystem.Signals;
using LoadLevelManager.Signals;
using Survival.Signals;
using Survival.Windows;
using UnityEngine;
using Acme.Gui.Signals;
using Zenject;

namespace AssetBundleLoader
{
    public class ProxyDownloadManager : IInitializable
    {
        private const int NEED_SPACE = 300;

        private readonly IDownloadManager _downloadManager;
        private readonly UnloadLevel _unloadLevel;
        private readonly Transitions _transitions;
        [Inject(Id = true)] private readonly BaseDownloadEventsManager _eventsManager;

        private readonly Acme.Cloud.DataService.Interfaces.IDataService _dataService;
        private readonly OnInterfaceInitialized _initInterface;
        private readonly TutorialDone _tutorialDone;
        
        private readonly AssetsLoadingDone _assetsLoadingDone;

        private static bool _isDownloading;

        private bool _needToUpdate;

        public static bool AssetsLoaded { get; private set; }

        public void Initialize() => Listen();

        private void Listen()
        {
            _unloadLevel.IfEvent(OnUnloadLevel);

            _assetsLoadingDone.IfEvent(() =>
            {
                AssetsLoaded = true;
                AssetsLoaderManager.OnCompleteReceiveManifest -= CheckTutorialEnd;
                AssetsLoaderManager.OnCompleteReceiveManifest += CheckTutorialEnd;
            });

            _initInterface.IfEvent(OnTryDownloading);
        }

        private void Unlisten()
        {
            _unloadLevel.Unlisten(OnUnloadLevel);

            Debug.LogWarning($"_assetBundleLoaded: {_assetsLoadingDone == null}");
            _assetsLoadingDone.IfEvent(() =>
            {
                AssetsLoaded = false;

                AssetsLoaderManager.OnCompleteReceiveManifest -= CheckTutorialEnd;
            });
        }

        private void OnUnloadLevel()
        {
            var result = _downloadManager.CancelDownload();
            _eventsManager.SendAssetLoadCancelledEvent("force_cancel");

            if (result)
            {
                _isDownloading = false;
            }
        }

        private void CheckTutorialEnd(bool isDone)
        {
            if (isDone && !_dataService.IsActualData(StorageBoolKeys.DownloadUpdate) && _needToUpdate)
            {
                OnTryDownloading();
            }
        }

        private void OnTryDownloading()
        {
#if ASSETBUNDLES

            if (!IndexForBundleDownloader.IsLocal(Constants.PathToDownloadFull(Constants.ArchiveFileName)))
            {
                return;
            }

            if (IndexForBundleDownloader.Paths == null)
            {
                return;
            }
#endif

            if (_isDownloading)
            {
                return;
            }

            if (SpaceController.IsSpaceEnough(NEED_SPACE) == false)
            {
                ShowNotEnoughSpaceWindow();
                return;
            }

            if (IsInternetEnable() == false)
            {
                _transitions.NoInternet.TryOpen(new NoInternetManager.Data(StartBackgroundDownload, false));
                return;
            }

            StartBackgroundDownload();
        }

        private float GetProgress()
        {
            return _downloadManager.CurrentState == GlobalDownloadState.CHECKING_SIZE
                ? (2f / 3f)
                : UnityEngine.Random.Range(0f, 0.031f);
        }

        private void StartBackgroundDownload()
        {
            _downloadManager.StartDownload("check",
                x => GetProgress());
            _eventsManager.SendAssetLoadStartEvent();

            _isDownloading = true;
        }

        private bool IsSpaceEnough()
        {
            return SpaceController.IsSpaceEnough(NEED_SPACE);
        }

        private bool IsInternetEnable()
        {
            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        private void ShowNotEnoughSpaceWindow()
        {
            _transitions.NotEnoughSpace.TryOpen(new NotEnoughStorageSpaceWindowManager.Data(NEED_SPACE));
        }

        public class Transitions
        {
            public readonly OpenSignal<NoInternetManager, NoInternetManager.Data> NoInternet;

            public readonly OpenSignal<NotEnoughStorageSpaceWindowManager, NotEnoughStorageSpaceWindowManager.Data>
                NotEnoughSpace;
        }
    }
}
