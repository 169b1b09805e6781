using Acme.Billing.Client;
using Acme.Cloud.DataService;
using Acme.Cloud.DataService.Interfaces;
using Acme.Localization;
using Acme.Localization.Controllers;
using Acme.Market;
using Advertising;
using Cyvifen.Managers;
using DefaultNamespace;
using DefaultNamespace.MainScreen;
using LoadLevelManager;
using Extentons.Advertising.AdSDK.Controllers;
using Extentons.Bridge;
using MainScreen.Calc;
using Other;
using Plugins.Extensions.Acme.Market.Controllers;
using Push.Local;
using Spreadsheets.Time;
using Survival.Map;
using UI;
using Zenject;

namespace Installers
{
    /// <summary>
    /// The project context's services that the components GameInstaller binds inject (GameTimer:
    /// the data service, the time provider and the end-of-timer signal; Loading: the level
    /// manager) and that no other installer binds; one of each for the whole game. Also what the map
    /// scene's MapInstaller resolves from a parent or enters, and what its main screen injects: the
    /// prefabs (placeholders from Resources, by class name), the window managers, the subscriptions
    /// and the texts (the game's concrete localization installer is not in the project). And the store
    /// and the adverts the shop and its windows inject: the product list, the store client and the
    /// market, the ad controller and its manager. And the local pushes (the station listener injects their
    /// manager), sent to the device through its native bridge.
    /// </summary>
    public class ProjectInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<IDataService>().To<DataService>().AsSingle();
            Container.Bind<DateTimeProvider>().AsSingle();
            Container.Bind<BaseTimeProvider>().FromMethod(c => c.Container.Resolve<DateTimeProvider>()).AsSingle();
            Container.Bind<Observer.ObserverManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<EndGameTimer>().AsSingle();
            Container.Bind<LevelManager>().AsSingle();
            Container.Bind<Trofy>().FromResource("Trofy").AsSingle();
            Container.Bind<RatingPanel>().FromResource("RatingPanel").AsSingle();
            Container.Bind<Headless.Merchant>().FromResource("Merchant").AsSingle();
            Container.Bind<FullScreen>().FromResource("FullScreen").AsSingle();
            Container.Bind<FloatObject>().FromResource("FloatObject").AsSingle();
            Container.Bind<CalcTotal>().AsSingle();
            Container.Bind<FullScreenManager>().AsSingle();
            Container.Bind<FloatObjectManager>().AsSingle();
            Container.Bind<MainScreenWindow>().FromResource("MainScreenWindow").AsSingle();
            Container.Bind<SidePanelManager>().FromResource("SidePanelManager").AsSingle();
            Container.BindInterfacesAndSelfTo<SubscriptionManager>().AsSingle();
            Container.Bind<PlainLocalizationData>().FromResource("PlainLocalizationData").AsSingle();
            Container.BindInterfacesAndSelfTo<LocalizationManager>().AsSingle();
            Container.Bind<IAPsDataBase>().FromResource("IAPsDataBase").AsSingle();
            Container.Bind<StoreClient>().AsSingle();
            Container.Bind<MarketProxy>().AsSingle();
            Container.Bind<MarketController>().AsSingle();
            Container.Bind<Identifiers>().AsSingle();
            Container.Bind<AdMobController>().AsSingle();
            Container.BindInterfacesAndSelfTo<AdvertiseManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<AdvertiseShow>().AsSingle();
            Container.Bind<Acme.AbTest.AbTestManager>().AsSingle();
            Container.Bind<LoadLevelManager.Signals.OnInterfaceInitialized>().AsSingle();
            Container.Bind<LoadLevelManager.Signals.TimeExit>().AsSingle();
            Container.Bind<LoadLevelManager.Signals.UnloadLevel>().AsSingle();
            Container.Bind<OnGetPremium>().AsSingle();
            Container.Bind<OnGetProVersion>().AsSingle();
            Container.Bind<ProVersionManager>().AsSingle().NonLazy();
            Container.Bind<RaftAudioMixer>().FromResource("RaftAudioMixer").AsSingle();
            Container.Bind<INativeBridge>().To<NativeBridge>().AsSingle();
            Container.Bind<LocalPushListener>().FromNewComponentOnNewGameObject().AsSingle();
            Container.Bind<IPushProvider>().To<PushAndroidProvider>().AsSingle();
            Container.BindInterfacesAndSelfTo<LocalPushController>().AsSingle();
            Container.Bind<LocalPushManager>().AsSingle();
            Container.Bind<PushManager>().AsSingle();
        }
    }
}
