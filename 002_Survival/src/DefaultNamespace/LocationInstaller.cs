/*
 * Zenject installer that binds the location's services for the scene. The serialized data assets
 * are bound as instances, so they can be injected by type. Generators, savers, signals and
 * managers are bound as single shared instances. Where BindInterfacesAndSelfTo or BindInterfacesTo
 * is used, Zenject also drives a type through its interfaces, such as calling Initialize or
 * Dispose. LocationGenerator is bound that way, and its Initialize starts the first generation.
 */
using DefaultNamespace.Environment;
using DefaultNamespace.Places.NewPlaces.Data;
using DG.Tweening;
using Zenject;
using UnityEngine;
using Data.Location.Data;
using Data.Location.Places;
using Gardenbed.GardenbedMarkerActions;
using Markers.WinkSystem;
using Survival.Signals;
using DataWorkers.Saver;
using DefaultNamespace.Places;

namespace DefaultNamespace {
    public partial class LocationInstaller : MonoInstaller {
        [SerializeField]
        private LocationSettings _locationSettings;
        [SerializeField]
        private GardenbedData _gardenbedData;
        [SerializeField]
        private GardenbedObjectsData _gardenbedObjectsData;
        [SerializeField]
        private LocationDropData _dropGeneratorData;
        [SerializeField]
        private NewLocationData _locationData;
        [SerializeField]
        private DropGeneratorData _dropPointsData;

        public override void InstallBindings() {
            // Makes the settings asset injectable, for example into LocationGenerator.
            Container.BindInstance(_locationSettings);
            // One shared signal object, so the object that raises regeneration and
            // LocationGenerator, which listens, use the same instance.
            Container.Bind<RegenerateLocation>().AsSingle();
            Container.Bind<ApplicationQuit>().AsSingle();
            Container.Bind<FlyView>().FromNewComponentOnNewGameObject().AsSingle();
            // FlyView injects the movement settings, which no installer binds yet, so the flight is
            // bound without ticking (BindInterfacesAndSelfTo once they are bound).
            Container.Bind<FlyManager>().AsSingle();
            Container.Bind<TileGenerator>().AsSingle();
            Container.Bind<StartAltCorrection>().AsSingle();
            InstallDrop();
            InstallPlaces();
            InstallEnvironment();
            InstallGardenbeds();
            InstallEnemies();
            // Bound with its interfaces, so Zenject calls Initialize after the bindings are
            // resolved and Dispose when the context ends.
            Container.BindInterfacesAndSelfTo<LocationGenerator>().AsSingle();
        }

        private void InstallDrop(){
            Container.BindInstance(_dropGeneratorData);
            // Single instance, so the saver's loaded list and its in-memory drop points are shared
            // by everyone who injects it.
            Container.Bind<DropGeneratorSaver>().AsSingle();
            // The places lay out drops on their drop points as they are made (PlaceGenerator's generator).
            Container.BindInstance(_dropPointsData);
            // Anything that asks for IDropGenerator receives this one shared implementation.
            Container.Bind<IDropGenerator>().To<global::Data.Location.DropGeneratorForPlaces>().AsSingle();
            // A location's own generator (a component of the location) gives its houses their drop through this.
            Container.Bind<LocationDrop.LocationWithHouses.LocationWithHousesDropGenerator>().AsSingle();
        }

        private void InstallPlaces() {
            Container.BindInstance(_locationData);
            // The created and destroyed signals are single instances, so the object raising them
            // and its listeners use the same instance.
            Container.Bind<PlaceCreated>().AsSingle();
            Container.Bind<PlaceDestroyed>().AsSingle();
            Container.Bind<PlaceSaver>().AsSingle();
            Container.BindInterfacesAndSelfTo<global::Data.Location.PlaceManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<PlaceGenerator>().AsSingle();
            Container.Bind<NewPlaceCreatedListSaver>().AsSingle();
            Container.BindInterfacesAndSelfTo<NewPlaceManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<PlaceChecker>().AsSingle();
        }

        private void InstallEnvironment() {
            Container.Bind<EnvironmentSaver>().AsSingle();
            Container.Bind<EnvironmentGenerator>().AsSingle();
            // Reachable only through its interfaces, not by its own class type.
            Container.BindInterfacesTo<DisableHousesEnvironmentManager>().AsSingle();
        }

        private void InstallGardenbeds() {
            Container.BindInstance(_gardenbedData);
            Container.BindInstance(_gardenbedObjectsData);
            // Bound with its interfaces as well as its own type, so Zenject can call its lifecycle
            // interfaces while other classes inject it directly.
            Container.BindInterfacesAndSelfTo<GardenbedsDataManager>().AsSingle();
            Container.Bind<GardenbedSaver>().AsSingle();
            Container.Bind<GardenbedDrop>().AsSingle();
            Container.Bind<GardenBedMarkerAction>().AsSingle();
            Container.Bind<SceneMarkerSystem>().AsSingle();
            Container.BindInterfacesAndSelfTo<GardenbedTickSpawner>().AsSingle();
            Container.Bind<GardenbedFabric>().AsSingle();
            Container.Bind<GardenbedsManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<ContextAccessor>().AsSingle();
        }

        private void InstallEnemies() {
        }

        /// <summary>
        /// The root of the level's scenery, that the player on the raft is parented to.
        /// </summary>
        public static Transform LevelParent => FindObjectOfType<global::Survival.Views.LevelView>()?.transform;
    }
}
