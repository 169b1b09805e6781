using Acme.Analytics;
using UnityEngine;
using Zenject;

namespace AssetBundleLoader.Old
{
    /// <summary>
    /// The splash scene's bundle download: the downloader with its popups and progress, and the
    /// analytics it logs to.
    /// </summary>
    public class SplashDownloadInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<AnalyticsManager>().AsSingle();
            Container.Bind<SplashScreenDownloader>().FromComponentInNewPrefab(Resources.Load<SplashScreenDownloader>("SplashScreenDownloader")).AsSingle();
        }
    }
}
