namespace Survival.GlobalMap.MapView {
    using Survival.GlobalMap.Data;
    using Survival.GlobalMap.MapView.MapComplex;
    using Survival.GlobalMap.MapView.MapGenerator;
    using Survival.GlobalMap.MapView.MapPin;
    using Survival.GlobalMap.MapView.MapWindowInterface;
    using Survival.GlobalMap.MapView.Other;
    using Survival.GlobalMap.Pathway.Data;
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
