/*
 * Wires the compass into the Zenject container: the icon prefab list from the inspector, the
 * sources of compass objects, the strip panel and CompassManager. Each frame, CompassManager's
 * Tick asks CompassObjectsCollector for the objects around the player and passes them to
 * CompassPanelManager to draw. The three ICompassObjectsSource bindings share one contract, so a
 * List<ICompassObjectsSource> injection receives all of them.
 */
using DefaultNamespace.Compass.Icons;
using DefaultNamespace.Compass.Icons.IconSources;
using DefaultNamespace.Compass.Icons.IconViews;
using DefaultNamespace.Compass.Panel;
using DefaultNamespace.Compass.PlayerCurrentPlace;
using Compass.Icons.ObjectsSources;
using Installers;
using Location.Places.Houses;
using Survival;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.Compass
{
    public class CompassInstaller : SimpleBaseMonoInstaller
    {
        [SerializeField]
        private IconViewsPrefabs _iconPrefabs;
        
        public override void InstallBindings()
        {
            InstallIcons();
            InstallObjectsSource();
            InstallPanel();
            // Binding its interfaces registers the ITickable, which is how Zenject comes to call
            // Tick every frame.
            Container.BindInterfacesAndSelfTo<CompassManager>().AsSingle();
        }

        private void InstallIcons()
        {
            Container.Bind<IconViewsPrefabs>().FromInstance(_iconPrefabs).AsSingle();
        }

        private void InstallObjectsSource()
        {
            Container.BindInterfacesAndSelfTo<HousesCollector>().AsSingle();
            Container.Bind<DefinePlayerPlace>().AsSingle();
            Container.Bind<CompassObjectsCollector>().AsSingle();
            Container.Bind<ICompassObjectsSource>().To<ObjectSourceForLocations>().AsSingle();
            Container.Bind<ICompassObjectsSource>().To<ObjectSourceForDropOnLocation>().AsSingle();
            Container.Bind<ICompassObjectsSource>().To<ObjectSourceForDropInHouse>().AsSingle();
        }

        private void InstallPanel()
        {
            // One panel instance is created from the "CompassPanel" prefab in Resources.
            Container.Bind<CompassPanelView>().FromComponentInNewPrefab(Resources.Load<CompassPanelView>("CompassPanel")).AsSingle();
            Container.Bind<CheckPriorityCross>().AsSingle();
            Container.BindInterfacesAndSelfTo<CompassPanelManager>().AsSingle();
        }
    }

    public class CompassManager : ITickable
    {
        private readonly CompassObjectsCollector _collector;
        private readonly CompassPanelManager _panel;

        public void Tick()
        {
            // The list is rebuilt from scratch on every tick.
            _panel.Show(_collector.Get());
        }
    }
}
