using Acme.Gui.Signals;
using InteractionObjects;
using InteractionObjects.Model;
using InteractionObjects.Windows.Managers;
using InteractionObjects.Windows.View;
using Installers;
using Survival.Views.UIPanels;
using UnityEngine;
using Zenject;

namespace InteractionObjects
{
    /// <summary>
    /// Zenject installer for interaction points: signals, the two item windows, the interaction
    /// manager and the scene model.
    /// </summary>
    public class InteractionObjectsInstaller : BaseMonoInstaller
    {
        [SerializeField] private InteractionObjectsModel _intObjectsModel = null;
    
        protected override void InstallSignals()
        {
            Signals.Install(_container);
        }
    
        protected override void InstallWindows()
        {
            // Binds each window manager to its panel, loaded by prefab path from Resources; a
            // renamed or moved prefab breaks the binding.
            _container.BindWindow<SomebodyGiveYouItemManager, UIDropContainerPanel>("Prefabs/UI/UI Drop Container Panel");
            _container.BindWindow<UnknownContainerManager, UIUnknownContainer>("Prefabs/UI/UI Unknown Container Panel");
        }

        protected override void InstallManagers()
        {
            _container.Bind<InteractionManager>().AsSingle().NonLazy();
            // The model is the instance set in the inspector, not one Zenject creates, so that
            // field must be filled.
            _container.Bind<InteractionObjectsModel>().FromInstance(_intObjectsModel);
        }

        protected override void InstallOthers()
        {
            _container.Bind<MapMarkerAdd>().FromInstance(new MapMarkerAdd());
            _container.Bind<MapMarkerDestroy>().FromInstance(new MapMarkerDestroy());
        }
    }
}
