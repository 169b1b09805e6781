namespace Survival.GlobalMap.MapView {
    using Survival.GlobalMap.Data;
    using Survival.GlobalMap.MapView.MapComplex;
    using Survival.GlobalMap.MapView.MapGenerator;
    using Survival.GlobalMap.MapView.MapPin;
    using Survival.GlobalMap.MapView.MapWindowInterface;
    using Survival.GlobalMap.MapView.Other;
    using InteractableInterface.Signals;
    using Statistics.Signals;
    using Survival.GlobalMap.Energy;
    using Survival.GlobalMap.Pathway;
    using Survival.GlobalMap.Pathway.Data;
    using Survival.Islands;
    using Survival.Islands.Data;
    using Survival.Islands.IslandDrop;
    using Survival.Islands.ResOnIsland;
    using Survival.Islands.View.Windows.MapWindows;
    using Survival.Islands.View.Windows.MapWindows.AddEnergy;
    using Acme.Gui.Signals;
    using UnityEngine;
    using Zenject;
    using Object = UnityEngine.Object;

    public class MapWindowInstaller : MonoInstaller {
        [Header("Panels")]
        [SerializeField] private MapComplexView _mapComplexView;
        [SerializeField] private MapPanelView   _mapPanel;
        [SerializeField] private UIMapStatusBar _mapStatusBar;
        [SerializeField] private PinPanel       _pinPanel;

        [SerializeField, Header("Scriptables")]
        private IslandsSystem _islandsSystem;

        [SerializeField]
        private AnchorRequired _anchorRequired;
        [SerializeField]
        private PathViewSettings _pathViewSettings;
        [SerializeField]
        private EnergyData _energyData;
        [SerializeField]
        private IslandMarkerData _islandMarkerData;
        [SerializeField]
        private IslandsEnvironmentObjects _islandsEnvironmentObjects;
        [SerializeField]
        private IslandDropData _islandDropData;
        [SerializeField]
        private IslandRequired _islandRequired;

        [SerializeField, Header("Map")]
        private PathFinder _pathFinder;
        [SerializeField]
        private PlayerView _playerView;
        [SerializeField]
        private Survival.Islands.View.Windows.MapWindows.SwimIsland.SwimIslandView _swimIslandView;

        /// <summary>
        /// Panels are bound before the signals are installed, and scriptables after them.
        /// </summary>
        public override void InstallBindings() {
            Container.BindInstance(_anchorRequired);
            // SpeedUp is reached only through its interfaces, as one shared instance.
            Container.BindInterfacesTo<SpeedUp>().AsSingle();

            BindInterfaceWindow(_mapComplexView);
            BindInterfaceWindow(_mapPanel);
            BindInterfaceWindow(_mapStatusBar);
            BindInterfaceWindow(_pinPanel);
            Container.BindInterfacesAndSelfTo<PinSystem>().AsSingle();

            InstallSignals();

            BindControllWindow(_islandsSystem);
            BindControllWindow(_pathViewSettings);

            // Found on inactive children too because of the true argument; if absent, the bound
            // instance is null.
            var g = _mapComplexView.GetComponentInChildren<MapGenerationData>(true);
            Container.Bind<IMapGenerationData>().FromInstance(g);

            var p = _mapComplexView.GetComponentInChildren<CodeRequired>(true);
            Container.Bind<ICodeRequired>().FromInstance(p);

            InstallPaths();
            InstallIslands();
        }

        /// <summary>
        /// The global map's paths: the player's place on it, the path finder (the map generator is the
        /// one it stands on) and the journeys along paths, with their information and windows.
        /// </summary>
        private void InstallPaths() {
            Container.BindInstance(_energyData);
            Container.BindInstance(_pathFinder);
            Container.BindInstance(_playerView);
            Container.Bind<MapIslandGenerator>().FromComponentInHierarchy().AsSingle();
            Container.Bind<PlayerPositionManager>().AsSingle();
            Container.Bind<StartPlace>().AsSingle();
            Container.Bind<PathCalculator>().AsSingle();
            Container.Bind<PathInformer>().AsSingle();
            Container.BindInterfacesAndSelfTo<PathController>().AsSingle();
            Container.Bind<EnergyDistributor>().AsSingle();
            Container.BindInstance(_swimIslandView);
            Container.Bind<MapWindowBaseView>().FromInstance(_swimIslandView);
            Container.Bind<DistrictOffers>().AsSingle();
            Container.Bind<MapSwimWindows>().AsSingle();
            Container.BindInterfacesAndSelfTo<SwimIslandWindows>().AsSingle();
            // The map generator injects this signal, which no other installer binds (the statistics' are the project's).
            Container.Bind<UpdateInterfaceTree>().AsSingle();
            Container.BindWindow<AddEnergyManager, AddEnergyView>("Prefabs/UI/Windows/AddEnergy");
            // Its video, with no ad while offline, opens this popup, whose prize is one of the scene's drop containers'.
            Container.BindWindow<Survival.Windows.VideoUnavailablePopup, Survival.Views.UIView.UIVideoUnavailablePopup>("Popups/VideoUnavailable");
            Container.Bind<Survival.Views.HintStatus.HintStatusManager>().AsSingle();
            // The map's window shows the map each time the global map shows.
            Container.Bind<MapWindowView.GlobalMapManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<MapWindowView.MapWindowManager>().AsSingle();
            // The global map's window: its map panel opens the map and, on the player's island, the island's window.
            Container.Bind<MapPanelManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<MapComplexManager>().AsSingle();
            // What opens it (the status bar's map button).
            Container.Bind<global::Other.MapComplexStarter>().AsSingle();
        }

        /// <summary>
        /// The islands: their data, the fabric and generator that make them, and what they spawn.
        /// </summary>
        private void InstallIslands() {
            // The islands' prefabs are the asset kept under Resources, which island types also load.
            Container.BindInstance(IslandPrefabs.Instance);
            Container.BindInstance(_islandMarkerData);
            Container.BindInstance(_islandsEnvironmentObjects);
            Container.BindInstance(_islandDropData);
            Container.BindInstance(_islandRequired);
            Container.Bind<IslandsFabric>().AsSingle();
            Container.BindInterfacesAndSelfTo<IslandsGenerator>().AsSingle();
            Container.BindInterfacesAndSelfTo<IslandsViewManager>().AsSingle();
            Container.Bind<IslandCheckConditions>().AsSingle();
            Container.Bind<SpawingObjectsManagerForIsland>().AsSingle();
            Container.Bind<UseFulDropManager>().AsSingle();
            Container.Bind<DestroyTimeStorage>().AsSingle();
            Container.Bind<IslandContainersSaver>().AsSingle();
            Container.Bind<JourneyManager>().AsSingle();
            Container.Bind<ChangePositionForDropFromPlayer>().AsSingle();
            Container.Inject(_islandsSystem);
            Container.Inject(IslandPrefabs.Instance);
        }

        private void InstallSignals() {
            var signals = new SignalTable();
            signals.Install(Container, true);
        }

        /// <summary>
        /// Binds the object under its own type and also adds it to the IInterfaceWindow list,
        /// always resolving to this exact object.
        /// </summary>
        private void BindInterfaceWindow<T>(T prefab) where T : Object {
            Container.BindInstance(prefab);
            Container.Bind(typeof(IInterfaceWindow))
                .To<T>().FromMethod(x => prefab).AsCached();
        }

        /// <summary>
        /// Same as the panel binding but collected under IControlWindow.
        /// </summary>
        private void BindControllWindow<T>(T prefab) where T : Object {
            Container.BindInstance(prefab);
            Container.Bind(typeof(IControlWindow))
                .To<T>().FromMethod(x => prefab).AsCached();
        }
    }
}
