using Markers.Signals;
using Survival.Views.Panels;
using Survival.Views.UIView;
using UnityEngine;
using Zenject;

namespace Markers
{
    /// <summary>
    /// Binds the HUD's markers: the signals that announce and remove markers, the pointer the view
    /// projects with, the view and its panel manager (a HUD panel), and the markers put over drop
    /// containers.
    /// </summary>
    public class HudMarkerInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<ListenMarker>().AsSingle();
            Container.Bind<UnlistenMarker>().AsSingle();
            Container.Bind<UiPointer>().FromComponentInNewPrefab(Resources.Load<UiPointer>("Prefabs/UI/Pointer")).AsSingle();
            // The view hides markers while a shark attacks and shows the scene's ones while the
            // controls' map is on; nothing else binds these yet (the controls tell the open screen).
            Container.Bind<Acme.Gui.Signals.SharkAttacked>().AsSingle();
            Container.Bind<Survival.Windows.OpenWindow>().AsSingle();
            Container.Bind<UIHudControlsPanel>().FromComponentInNewPrefab(Resources.Load<UIHudControlsPanel>("Prefabs/UI/HudControls")).AsSingle();
            Container.Bind<UIHudMarkerView>().FromComponentInNewPrefab(Resources.Load<UIHudMarkerView>("Prefabs/UI/HudMarkers")).AsSingle();
            Container.BindInterfacesAndSelfTo<HudMarkerManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<Installers.MarkerInstaller>().AsSingle();
        }
    }
}
