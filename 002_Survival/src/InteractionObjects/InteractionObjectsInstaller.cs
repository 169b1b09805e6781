/*
 * Wires the interaction-object feature into the Zenject container through the hooks of
 * BaseMonoInstaller: shared signals, three window bindings with their prefab paths, the managers,
 * and the map marker signals. InteractionManager and the two container windows get a
 * StackContainer from Backpack, which asks PlayerBackpacksManager for its large backpack each time
 * one of them is injected. InteractionSignal and InteractionEnable are bound as single instances,
 * so the components that raise them and the managers that listen share one object per container.
 */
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
    public class InteractionObjectsInstaller : BaseMonoInstaller
    {
        /// <summary>
        /// Model object assigned in the inspector; InstallManagers binds this exact instance, so it
        /// must be set in the scene or the binding holds null.
        /// </summary>
        [SerializeField] private InteractionObjectsModel _intObjectsModel = null;
    
        protected override void InstallSignals()
        {
            Signals.Install(_container);
        }
    
        protected override void InstallWindows()
        {
            _container.BindWindow<SomebodyGiveYouItemManager, UIDropContainerPanel>("Prefabs/UI/UI Drop Container Panel");
            _container.BindWindow<UnknownContainerManager, UIUnknownContainer>("Prefabs/UI/UI Unknown Container Panel");
            _container.BindWindow<DefaultNamespace.InteractionObjects.Windows.WindowNoHaveItem.NoHaveItemManager,
                DefaultNamespace.InteractionObjects.Windows.WindowNoHaveItem.NoHaveItemView>("Prefabs/UI/Windows/NoHaveItem");
            _container.Bind<InteractionManager.Transitions>().AsSingle();
            // The interactions give to and take from the player's backpacks.
            _container.Bind<Containers.Controllers.StackContainer>().FromMethod(Backpack).WhenInjectedInto<InteractionManager>();
            _container.Bind<Containers.Controllers.StackContainer>().FromMethod(Backpack).WhenInjectedInto<SomebodyGiveYouItemManager>();
            _container.Bind<Containers.Controllers.StackContainer>().FromMethod(Backpack).WhenInjectedInto<UnknownContainerManager>();
        }

        protected override void InstallManagers()
        {
            // NonLazy builds the manager when the container starts rather than on first request;
            // BindInterfacesAndSelfTo makes it resolvable by its own type and by each interface it
            // implements.
            _container.BindInterfacesAndSelfTo<InteractionManager>().AsSingle().NonLazy();
            _container.Bind<InteractionObjectsModel>().FromInstance(_intObjectsModel);
        }

        protected override void InstallOthers()
        {
            // Each marker signal is bound to one instance created here, so every consumer in this
            // container shares it.
            _container.Bind<MapMarkerAdd>().FromInstance(new MapMarkerAdd());
            _container.Bind<MapMarkerDestroy>().FromInstance(new MapMarkerDestroy());
        }

        /// <summary>
        /// Shorthand for the installer's Container, used by all the Install overrides.
        /// </summary>
        private DiContainer _container => Container;

        /// <summary>
        /// Resolves through the injecting context's container, so the backpack manager must already
        /// be bound there when one of the three managers is created.
        /// </summary>
        private static Containers.Controllers.StackContainer Backpack(InjectContext context) =>
            context.Container.Resolve<Survival.Drag.PlayerBackpacks.PlayerBackpacksManager>().GetLargeBackpack();

        /// <summary>
        /// What an interaction point tells (born, the player came to it, destroyed), and the uid of the point
        /// that is switched on.
        /// </summary>
        public class InteractionSignal : Survival.Signals.Signal<InteractionSignalModel>
        {
        }

        public class InteractionEnable : Survival.Signals.Signal<string>
        {
            /// <summary>
            /// Returns the signal itself, so code that holds an InteractionEnable can write
            /// Signal.AddListener, as InteractionObjectComponent does.
            /// </summary>
            public InteractionEnable Signal => this;
        }

        public static class Signals
        {
            /// <summary>
            /// AsSingle gives one shared instance per container; without it, senders and listeners
            /// would each get their own signal and never meet.
            /// </summary>
            public static void Install(DiContainer container)
            {
                container.Bind<InteractionSignal>().AsSingle();
                container.Bind<InteractionEnable>().AsSingle();
            }
        }
    }
}
