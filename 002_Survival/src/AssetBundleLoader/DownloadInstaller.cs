/*
 * Sets up the Zenject bindings for the bundle download feature. It declares the level and loading
 * signals, binds factories for file downloaders, manifest getters and asset loaders, binds most
 * services as single instances, and registers the progress, no-internet and low-storage windows
 * with their prefab paths. Each single-instance binding shares one object among everyone who
 * injects that type, so the download manager, archive manager, loader and views all see the same
 * state.
 */
using Acme.Analytics;
using Acme.Gui.Signals;
using AssetBundleLoader.Analytics;
using AssetBundleLoader.ArchiveManager;
using AssetBundleLoader.AssetLoader;
using AssetBundleLoader.DownloadManager;
using AssetBundleLoader.FileDownloader;
using AssetBundleLoader.FilesDownloadManager;
using AssetBundleLoader.ManifestGetter;
using AssetBundleLoader.ProgressView.Windows;
using AssetBundleLoader.SizeGetter;
using AssetBundleLoader.SpaceManager;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Installers;
using LoadLevelManager.Signals;
using Survival.Views.UIView;
using Survival.Windows;
using Zenject;

namespace AssetBundleLoader
{
    public class DownloadInstaller : SimpleBaseMonoInstaller
    {
        public override void InstallBindings()
        {
            #region Signals

            DeclareSignals();

            #endregion

            // Each IndexForBundleDownloader passed to the factory yields a new
            // ServerFileDownloader.
            Container.BindFactory<IndexForBundleDownloader, FileDownloaderFactory>().FromFactory<ServerFileDownloader>();

            Container.BindFactory<string, ManifestFromFileFactory>()
                .FromFactory<ManifestFromFileGetter>();

            // One ServerFileSizeGetter is shared under its interfaces and its own type.
            Container.BindInterfacesAndSelfTo<ServerFileSizeGetter>().AsSingle().CopyInto(typeof(ArchiveSizeGetter),
                typeof(SingleFileSizeGetter), typeof(ZipSizeGetter));

            // This factory takes the archive proxy and a string and builds a fresh
            // AssetsFromDownloadBundlesLoader, unlike the single loader bound below for
            // IAssetLoader.
            Container.BindFactory<OneArchiveProxyManager, string, AssetsFromDownloadBundlesLoaderFactory>()
                .FromFactory<AssetsFromDownloadBundlesLoader>();

            Container.Bind<DownloadUpdatePerformer>().AsSingle();
            Container.Bind<DownloadUpdateChecker>().AsSingle();
            Container.Bind<DownloadBlocker>().AsSingle();
            Container.BindInterfacesAndSelfTo<ProxyDownloadManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<SpaceController>().AsSingle();

            // The download the proxy starts: the bundle list and its files from the server, the
            // archive unpacked, the bundles loaded in the manifest's order, the progress on the HUD.
            Container.BindInterfacesTo<ArchiveDownloadFromServerManager>().AsSingle();
            Container.Bind<IFilesDownloader>().To<FilesDownloader>().AsSingle();
            Container.Bind<OneArchiveProxyManager>().AsSingle();
            Container.BindInterfacesTo<AwaitStreamArchiveManager>().AsSingle();
            Container.Bind<AssetsFromDownloadBundlesSortedLoader>().AsSingle();
            Container.Bind<ManifestSorter>().AsSingle();
            // Both of these are components, so each is created once, on its own new GameObject.
            Container.Bind<IManifestGetter>().To<ManifestFromFileGetter>().FromNewComponentOnNewGameObject().AsSingle();
            Container.Bind<IAssetLoader>().To<AssetsFromDownloadBundlesLoader>().FromNewComponentOnNewGameObject().AsSingle();
            Container.BindWindow<DownloadProgressUIManager, DownloadProgressUIView>("Prefabs/UI/DownloadProgressUI");
            Container.BindWindow<ProgressPanelManager, ProgressPanelView>("Prefabs/UI/ProgressPanel");
            Container.Bind<AnalyticsManager>().AsSingle();

            // Two events managers are told apart by id: true gives DownloadEventsManager, which
            // ProxyDownloadManager injects, and false gives the mock one.
            Container.Bind<BaseDownloadEventsManager>().WithId(true).To<DownloadEventsManager>()
                .AsSingle();
            Container.Bind<BaseDownloadEventsManager>().WithId(false).To<MockDownloadEventsManager>()
                .AsSingle();
            Container.BindInterfacesAndSelfTo<DownloadEventsReceiver>().AsSingle();

            // The progress texts come from a ScriptableObject asset loaded from Resources at the
            // path AssetBundles_Source.TextsForProgress names.
            Container.Bind<ProgressTexts>()
                .FromScriptableObjectResource(AssetBundles_Source.TextsForProgress)
                .AsSingle();

            InstallWindows();
        }

        private void DeclareSignals()
        {
            Container.DeclareSignal<LoadLevelSignal>();
            Container.DeclareSignal<UnloadLevel>();
            Container.DeclareSignal<AssetsLoadingProgress>();
            BindSignal<OnInterfaceInitialized>();
        }

        private void InstallWindows()
        {
            // The window factories are bound as single instances alongside the windows they open.
            Container.Bind<NoInternetManager.Factory>().AsSingle();
            Container.Bind<NotEnoughStorageSpaceWindowManager.Factory>().AsSingle();
            Container.BindWindow<NoInternetManager, NoInternetView>("Prefabs/UI/NoInternetPopup");
            Container.BindWindow<NotEnoughStorageSpaceWindowManager, UIPopupWindow1Button>("Prefabs/UI/NotEnoughStoragePopup");
        }
    }
}
