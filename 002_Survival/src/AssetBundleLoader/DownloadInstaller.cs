using AssetBundleLoader.Analytics;
using AssetBundleLoader.AssetLoader;
using AssetBundleLoader.DownloadManager;
using AssetBundleLoader.FileDownloader;
using AssetBundleLoader.ManifestGetter;
using AssetBundleLoader.SizeGetter;
using AssetBundleLoader.SpaceManager;
using DefaultNamespace.ModernQuestsSystem.Signals;
using Installers;
using LoadLevelManager.Signals;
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

            // Each downloader is created per IndexForBundleDownloader through the factory, not
            // shared.
            Container.BindFactory<IndexForBundleDownloader, FileDownloaderFactory>().FromFactory<ServerFileDownloader>();

            Container.BindFactory<string, ManifestFromFileFactory>()
                .FromFactory<ManifestFromFileGetter>();

            // One server size getter instance is shared, and its bindings are copied into the
            // archive, single-file and zip size getters.
            Container.BindInterfacesAndSelfTo<ServerFileSizeGetter>().AsSingle().CopyInto(typeof(ArchiveSizeGetter),
                typeof(SingleFileSizeGetter), typeof(ZipSizeGetter));

            Container.BindFactory<OneArchiveProxyManager, string, AssetsFromDownloadBundlesLoaderFactory>()
                .FromFactory<AssetsFromDownloadBundlesLoader>();

            Container.Bind<DownloadUpdatePerformer>().AsSingle();
            Container.Bind<DownloadUpdateChecker>().AsSingle();
            Container.Bind<DownloadBlocker>().AsSingle();
            Container.Bind<ProxyDownloadManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<SpaceController>().AsSingle();

            // Two event managers are keyed by id. true selects the online one and false the
            // offline one, so injection sites must pass the matching id.
            Container.Bind<BaseDownloadEventsManager>().WithId(true).To<OnlineDownloadEventsManager>()
                .AsSingle();
            Container.Bind<BaseDownloadEventsManager>().WithId(false).To<OfflineDownloadEventsManager>()
                .AsSingle();
            Container.BindInterfacesAndSelfTo<DownloadEventsReceiver>().AsSingle();

            // Progress texts load from a Resources ScriptableObject, and the bind fails at resolve
            // time if that asset is missing.
            Container.Bind<ProgressTexts>()
                .FromScriptableObjectResource(AssetBundles_Source.TextsForProgress)
                .AsSingle();

            InstallWindows();
        }

        /// <summary>
        /// These signals must be declared before anything subscribes or fires them, or Zenject
        /// throws.
        /// </summary>
        private void DeclareSignals()
        {
            Container.DeclareSignal<LoadLevelSignal>();
            Container.DeclareSignal<UnloadLevel>();
            Container.DeclareSignal<AssetsLoadingProgress>();
        }

        private void InstallWindows()
        {
            Container.Bind<NoInternetManager.Factory>().AsSingle();
            Container.Bind<NotEnoughStorageSpaceWindowManager.Factory>().AsSingle();
        }
    }
}
