using Acme.Gui.Signals;
using Spreadsheets.Stepables;
using Survival.Views;
using Survival.Views.Panels;
using Survival.Views.UIView;
using Survival.Windows.Panels;
using UnityEngine;
using Zenject;

namespace Survival.Windows
{
    /// <summary>
    /// The game world's HUD: the status bar with its health and experience panels, the windows
    /// and popups opened from the HUD, and the stepper that steps the scene's stepables.
    /// </summary>
    public class HudInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<UIHudStatusBar>().FromComponentInNewPrefab(Resources.Load<UIHudStatusBar>("Prefabs/UI/HudStatusBar")).AsSingle();
            Container.BindInterfacesAndSelfTo<HealthManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<ExperienceManager>().AsSingle();

            Container.BindWindow<PauseManager, UIPauseView>("Prefabs/UI/Windows/Pause");
            Container.BindWindow<ExitFromGameManager, UIExitFromGameView>("Prefabs/UI/Windows/ExitFromGame");
            Container.BindWindow<SandboxWindowManager, SandboxWindow>("Prefabs/UI/Windows/Sandbox");
            Container.BindWindow<UpdatesAnnounceManager, UIUpdatesAnnounceView>("Prefabs/UI/Windows/UpdatesAnnounce");
            Container.BindWindow<ThirstHungerAlertManager, UIThirstHungerAlertView>("Popups/ThirstHungerAlert");
            Container.BindWindow<ItemFindOnMapPopupManager, UIItemFindOnMapPopup>("Popups/ItemFindOnMap");

            Container.BindInterfacesTo<Stepper>().AsSingle();
        }
    }
}
