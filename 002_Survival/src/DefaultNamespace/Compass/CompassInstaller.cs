using DefaultNamespace.Compass.Icons;
using DefaultNamespace.Compass.Icons.IconSources;
using DefaultNamespace.Compass.Icons.IconViews;
using DefaultNamespace.Compass.Panel;
using Installers;
using Survival;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.Compass
{
    /// <summary>
    /// Binds the compass parts in Zenject; _iconPrefabs holds the icon view prefabs.
    /// </summary>
    public class CompassInstaller : SimpleBaseMonoInstaller
    {
        [SerializeField]
        private IconViewsPrefabs _iconPrefabs;
        
        public override void InstallBindings()
        {
        }

        private void InstallIcons()
        {
        }

        private void InstallObjectsSource()
        {
        }

        private void InstallPanel()
        {
        }
    }

    /// <summary>
    /// Each tick hands the collector's objects to the panel.
    /// </summary>
    public class CompassManager : ITickable
    {
        private readonly CompassObjectsCollector _collector;
        private readonly CompassPanelManager _panel;

        public void Tick()
        {
        }
    }
}
