using Acme.Analytics;
using UnityEngine;
using Zenject;

namespace AssetBundleLoader.Old
{
    /// <summary>
    /// The splash scene's bundle download: the splash view that starts it, the downloader with its
    /// popups and progress, and the analytics they log to.
    /// </summary>
    public class SplashDownloadInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<AnalyticsManager>().AsSingle();
            Container.Bind<SplashScreenDownloader>().FromComponentInNewPrefab(Resources.Load<SplashScreenDownloader>("SplashScreenDownloader")).AsSingle();
            Container.Bind<Adrvertise.AnalyticsRaft>().AsSingle();
            Container.Bind<Survival.Map.AnnounceManager>().AsSingle();
            Container.Bind<Survival.Views.SplashScreenView>().FromComponentInNewPrefab(Resources.Load<Survival.Views.SplashScreenView>("SplashScreenView")).AsSingle().NonLazy();
        }
    }
}
