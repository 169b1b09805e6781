/*
 * Sets up the map scene's container in four steps: main-screen windows and totals, map signals,
 * data and service helpers, then the purchase popup. It finally keeps the installer's GameObject
 * alive across scene loads. Windows come from Resources prefabs or from prefabs already resolvable
 * in the container, and each becomes one instance on first request. Several steps resolve and
 * enter window managers during installation, so their bindings must be registered before those
 * calls.
 */
#region

using Acme.Gui.Interfaces;
using MainScreen;
using MainScreen.Calc;
using MainScreen.Premium;
using Other;
using Cyvifen.Managers;
using Survival.Map;
using Survival.StaticData;
using UI;
using UI.Sound;
using UnityEngine;
using Zenject;
using MainScreenWindowManager = DefaultNamespace.MainScreen.MainScreenWindowManager;

#endregion

namespace Installers
{
    public partial class MapInstaller : MonoInstaller
    {
        [SerializeField] private PremiumWindowSettings _premiumWindowSettings;
        [SerializeField] private SidePanel             _sidePanel;

        public override void InstallBindings()
        {
            InstallMainScreen();
            InstallSignals();
            InstallHelpers();
            InstallPurchasePopup();
            
            // DontDestroyOnLoad keeps this GameObject and its children when another scene loads;
            // it only works when the object sits at the scene root.
            DontDestroyOnLoad(gameObject);
        }

        private void InstallMainScreen()
        {
            BindWindow<CampingWindow>("CampingWindow");
            BindWindow<FirstDayWindow>("FirstDayWindow");
            // These three instances are resolved now and used as prefabs, so each binding creates
            // a new copy rather than reusing the resolved object.
            BindInterfaceWindow(Container.Resolve<Trofy>());
            BindInterfaceWindow(Container.Resolve<RatingPanel>());
            BindInterfaceWindow(Container.Resolve<Headless.Merchant>());
            BindWindow<MainScreenCanvas>("MainScreenCanvas");
            BindWindow<IntroOverlay>("IntroOverlays");
            Container.Bind<MainScreenWindowManager>().AsSingle();
            // BindInterfacesTo exposes MapStarter only through its interfaces, which lets Zenject
            // call its Initialize once the container is built.
            Container.BindInterfacesTo<MapStarter>().AsSingle();
            Container.Bind<IHideNeedRest>().To<CampingViewModel>().AsSingle();
            // EnterTo resolves the manager immediately, which is why its binding three lines up
            // must come first.
            EnterTo<MainScreenWindowManager>();
            EnterTo<CalcTotal>();
            BindWindow<MapView>("MapView");
            Container.BindInterfacesAndSelfTo<MapManager>().AsSingle().NonLazy();
            Container.Bind<UnityEngine.Playables.PlayableDirector>().FromNewComponentOnNewGameObject().AsSingle();
            // The map camera's timelines, one a camera shot: blank, the art isn't here.
            Container.BindInstance(System.Array.ConvertAll(System.Enum.GetNames(typeof(Survival.Windows.CameraShot)), _ => ScriptableObject.CreateInstance<UnityEngine.Timeline.TimelineAsset>()));

            Container.Bind<RarityTotal>().FromNew().AsSingle();
            Container.Bind<BondageTotal>().FromNew().AsSingle();
            Container.Bind<BetTotal>().FromNew().AsSingle();
            // Five IntTotalStat bindings share one contract, and consumers receive them together
            // as a list.
            Container.Bind<IntTotalStat>().To<PersonTotalStatsHead>().FromNew().AsSingle().NonLazy();
            Container.Bind<IntTotalStat>().To<StatueTotalStatsPoints>().FromNew().AsSingle().NonLazy();
            Container.Bind<IntTotalStat>().To<StatueTotalStatsPercent>().FromNew().AsSingle().NonLazy();
            Container.Bind<IntTotalStat>().To<WeaponTotalStatsPoints>().FromNew().AsSingle().NonLazy();
            Container.Bind<IntTotalStat>().To<WeaponTotalStatsPercent>().FromNew().AsSingle().NonLazy();
            InstallStateHelpers();
        }

        private void InstallSignals()
        {
            var bus = Container;
            SignalBusInstaller.Install(bus);
            bus.DeclareSignal<CheckPlayer>();
            bus.DeclareSignal<GetUnitSignal>();
            bus.DeclareSignal<SelectPlayerSignal>();
            bus.DeclareSignal<ShowObject>();
            bus.DeclareSignal<TempLookSignal>();
            bus.DeclareSignal<AddPauseSignal>();
            bus.DeclareSignal<RemovePauseSignal>();
            bus.DeclareSignal<CanvasSwitcherSignal>();
            bus.DeclareSignal<Windowswitcher>();
            bus.DeclareSignal<BuyItemSignal>();
            // These map signal classes are bound as ordinary single instances rather than declared
            // on the bus, so each is one shared object that consumers inject directly.
            bus.Bind<MapSignals.ZoomIn>().AsSingle();
            bus.Bind<MapSignals.ZoomOut>().AsSingle();
            // The world raycaster sends it and the map's marker manager focuses the location it names.
            bus.Bind<MapSignals.LookAt>().AsSingle();
        }

        private void InstallPurchasePopup()
        {
            BindWindow<PopupCanvas>("PopupCanvas");
            BindInterfaceWindow<FullScreen>(Container.Resolve<FullScreen>());
            Container.Bind<FloatObject>().FromComponentInNewPrefab(Container.Resolve<FloatObject>()).AsSingle();
            Container.Bind<PopupManager>().FromNew().AsSingle().NonLazy();
            Container.Bind<PopupSystem>().FromNew().AsSingle().NonLazy();
            EnterTo<FullScreenManager>();
            EnterTo<FloatObjectManager>();
            Container.Bind<ButtonSound>().FromNew().AsSingle();
        }

        private void InstallHelpers()
        {
            Container.BindInterfacesAndSelfTo<PlayerData>().AsSingle();
            // The store is built from the side panel's storage at install time, so _sidePanel must
            // be assigned in the inspector.
            Container.Bind<Store>().FromInstance(new Store(_sidePanel.ReallyStorage)).AsSingle();
            Container.Bind<SpriteHolder>().FromNew().AsSingle();
            Container.BindInterfacesAndSelfTo<VipProvider>().FromNew().AsSingle();
            Container.Bind<StaticDataService>().FromNew().AsSingle();
            Container.Bind<ContainerFiller>()
                .FromNew()
                .AsSingle();
            Container.Bind<PopupManager>().FromNew().AsSingle().NonLazy();
            Container.Bind<PopupSystem>().FromNew().AsSingle().NonLazy();

            Container.Bind<Test>()
                .FromNew()
                .AsSingle();
            Container.Bind<Bootstrap>()
                .FromNew()
                .AsSingle();
        }

        private void EnterTo<T>()
            where T : IWindowManager
        {
            Container.Resolve<T>().EnterTo();
        }

        /// <summary>
        /// Loads the prefab by name from Resources and hands it to BindInterfaceWindow, which binds
        /// its T component as a single new-prefab instance.
        /// </summary>
        private void BindWindow<T>(string prefabName)
            where T : Object
        {
            var prefab = Resources.Load<T>(prefabName);
            BindInterfaceWindow(prefab);
        }

        private void BindInterfaceWindow<T>(T prefab)
            where T : Object
        {
            Container
                .Bind<T>()
                .FromComponentInNewPrefab(prefab)
                .AsSingle();
        }
        /// <summary>
        /// Runs from the component's inspector context menu and deletes every PlayerPrefs key of
        /// the game, not only those this installer uses.
        /// </summary>
        [ContextMenu("Clear")]
        private void ClearPrefs()
        {
            PlayerPrefs.DeleteAll();
        }
    }
}
