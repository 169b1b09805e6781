using Acme.Gui.Signals;
using DefaultNamespace.AdvancedShop.AdvancedShopCraftPanel;
using Containers.Controllers;
using Survival.Drag.PlayerBackpacks;
using Survival.Interfaces;
using Survival.Signals;
using Survival.Views;
using Survival.Views.Panels;
using Survival.Views.UIPanels;
using Survival.Views.UIView;
using Survival.Windows.Panels;
using UnityEngine;
using Zenject;

namespace Survival.Windows
{
    /// <summary>
    /// The game world's HUD: the status bar with its health and experience panels, and the windows
    /// and popups opened from the HUD.
    /// </summary>
    public class HudInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Install(Container);
        }

        public static void Install(DiContainer container)
        {
            // The HUD window: its panels are every IHud bound in the scene.
            container.BindWindow<HudPanelManager, HudPanelView>("Prefabs/UI/Hud");
            // One selection in the containers, shared by the panels that show them.
            container.Bind<Survival.Controllers.SelectionManager>().AsSingle();
            container.Bind<UIHudStatusBar>().FromComponentInNewPrefab(Resources.Load<UIHudStatusBar>("Prefabs/UI/HudStatusBar")).AsSingle();
            container.BindInterfacesAndSelfTo<HealthManager>().AsSingle();
            // The status bar's processes progress and window shortcuts.
            container.BindInterfacesAndSelfTo<StatusManager>().AsSingle();
            container.BindInterfacesAndSelfTo<ExperienceManager>().AsSingle();
            // The belt's cells on the HUD; a cell clicked selects its item.
            container.Bind<UIHudBeltPanel>().FromComponentInNewPrefab(Resources.Load<UIHudBeltPanel>("Prefabs/UI/Panels/HudBelt")).AsSingle();
            container.Bind<CellContainer>().FromMethod(c => c.Container.Resolve<PlayerBackpacksManager>().GetBelt()).WhenInjectedInto<HudBeltManager>();
            container.BindInterfacesAndSelfTo<HudBeltManager>().AsSingle();
            // The HUD's damage overlay, flashed as the player is hit.
            container.Bind<UIHudDamagePanel>().FromComponentInNewPrefab(Resources.Load<UIHudDamagePanel>("Prefabs/UI/Panels/HudDamage")).AsSingle();
            container.BindInterfacesAndSelfTo<HudDamageManager>().AsSingle();
            // The feed of the items the player gains ("+N item").
            container.Bind<UIConsoleView>().FromComponentInNewPrefab(Resources.Load<UIConsoleView>("Prefabs/UI/Panels/Console")).AsSingle();
            container.BindInterfacesAndSelfTo<ConsoleManager>().AsSingle();
            // The experience the world gives by kind reaches the experience panel through this.
            container.Bind<AddExperience>().AsSingle();

            container.BindWindow<PauseManager, UIPauseView>("Prefabs/UI/Windows/Pause");
            container.Bind<PauseManager.Transitions>().AsSingle();
            container.BindWindow<ExitFromGameManager, UIExitFromGameView>("Prefabs/UI/Windows/ExitFromGame");
            // The window the player's death opens: its free button starts a new run.
            container.BindWindow<RespawnWindowManager, GameOver.RespawnWindowView>("Prefabs/UI/Windows/Respawn");
            container.BindWindow<SandboxWindowManager, SandboxWindow>("Prefabs/UI/Windows/Sandbox");
            container.BindWindow<UpdatesAnnounceManager, UIUpdatesAnnounceView>("Prefabs/UI/Windows/UpdatesAnnounce");
            container.BindWindow<ThirstHungerAlertManager, UIThirstHungerAlertView>("Popups/ThirstHungerAlert");
            container.BindWindow<ItemFindOnMapPopupManager, UIItemFindOnMapPopup>("Popups/ItemFindOnMap");
            container.BindWindow<SpeedUpPopupManager, SpeedUpPopup>("Popups/SpeedUp");
            container.BindWindow<AlertPopupManager, UIAlertPopup>("Popups/Alert");
            container.BindWindow<AlertAttentionPopupManager, UIAlertAttentionPopup>("Popups/AlertAttention");
            // The new game's question comes in the yes/no popup's view.
            container.BindWindow<YesNoPopupManager, YesNoPopup>("Popups/YesNo");
            container.BindInterfacesAndSelfTo<NewGameManager>().AsSingle();
            // The crafting window, and the popup a full backpack opens (its extend crafts a backpack).
            container.BindWindow<CraftingStudiedManager, UICraftingView>("Prefabs/UI/Windows/Crafting");
            // Its info panel shows the recipe picked and crafts it from the belt, or the backpack while one is selected.
            container.Bind<UICraftInfoPanel>().FromComponentInNewPrefab(Resources.Load<UICraftInfoPanel>("Prefabs/UI/Panels/CraftInfo")).AsSingle();
            container.Bind<StackContainer>().FromMethod(c => c.MemberName == "_belt" ? c.Container.Resolve<PlayerBackpacksManager>().GetBelt()
                : c.Container.Resolve<PlayerBackpacksManager>().Equipment).WhenInjectedInto<CraftInfoManager>();
            container.Bind<Observer.Models.Observable<bool>>().FromInstance(new Observer.Models.Observable<bool>(false)).WhenInjectedInto<CraftInfoManager>();
            container.Bind<StackContainer>().FromMethod(c => c.Container.Resolve<PlayerBackpacksManager>().PlayerContainer)
                .WhenInjectedInto<Things.CraftingQueue>();
            container.BindInterfacesAndSelfTo<Things.CraftingQueue>().AsSingle();
            container.Bind<CraftInfoManager>().AsSingle();
            // Its recipe list (a slot tapped selects the recipe the info panel shows) and info panel.
            container.Bind<ICrafting>().FromMethod(c => c.MemberName == "_recipes" ? c.Container.Resolve<RecipesManager>()
                : (ICrafting)c.Container.Resolve<CraftInfoManager>()).WhenInjectedInto<CraftingStudiedManager>();
            // The studied recipe's crafting screen (its manager is DescriptionPrefabInstaller's): a building crafted there starts the search of its place.
            container.Bind<UICraftStudiedInfoPanel>().FromComponentInNewPrefab(Resources.Load<UICraftStudiedInfoPanel>("Prefabs/UI/Panels/CraftStudiedInfo")).AsSingle();
            container.BindWindow<NotEnoughSpacePopupManager, UINotEnoughSpacePopup>("Popups/NotEnoughSpace");
            container.BindWindow<BuildStatusStoragePopupManager, UIGoToStatusStoragePopup>("Popups/BuildStatusStorage");
            // The storage's popup shares that view; the low health alert.
            container.BindInterfacesAndSelfTo<GoToStatusStoragePopupManager>().AsSingle();
            container.BindWindow<HpAlertManager, UIHpAlertView>("Popups/HpAlert");
            // Low health, thirst and hunger open their alerts as the game resumes (no activity in use).
            container.Bind<Observer.Interfaces.IObserverLite<bool>>().FromInstance(new Observer.Models.Observable<bool>(false)).WhenInjectedInto<LowStatusManager>();
            container.Bind<ScreenStateChange>().AsSingle();
            container.Bind<LowStatusManager.Transitions>().AsSingle();
            container.BindInterfacesAndSelfTo<LowStatusManager>().AsSingle();
            // The upgrade of a building asks first; it counts what the player holds.
            container.BindWindow<ConstructionUpgradePopupManager, UIConstructionUpgradePopup>("Popups/ConstructionUpgrade");
            container.Bind<StackContainer>().FromMethod(c => c.Container.Resolve<PlayerBackpacksManager>().PlayerContainer)
                .WhenInjectedInto<ConstructionUpgradePopupManager>();

            // The station panels of the backpack window: the fabric's gives what it made to the player's container.
            container.Bind<UIFabricPanel>().FromComponentInNewPrefab(Resources.Load<UIFabricPanel>("Prefabs/UI/Panels/Fabric")).AsSingle();
            container.Bind<StackContainer>().FromMethod(c => c.Container.Resolve<PlayerBackpacksManager>().PlayerContainer)
                .WhenInjectedInto<FabricManager>();
            container.BindInterfacesAndSelfTo<FabricManager>().AsSingle();

            // The HUD's controls: the belt's activities by slot (food in the left hand, a weapon in the right)
            // on its action buttons; a button pressed runs its slot's activity.
            container.Bind<IActivity>().FromMethod(c => c.Container.Resolve<Activities.Consume>());
            container.Bind<IActivity>().FromMethod(c => c.Container.Resolve<Activities.Weapon>());
            container.BindInterfacesAndSelfTo<Activities.ActivityController>().AsSingle();
            container.Bind<Containers.IStorage>().FromMethod(c => c.Container.Resolve<PlayerBackpacksManager>().GetBelt()).WhenInjectedInto<HudControlsManager>();
            container.Bind<HudControlsManager.Transitions>().AsSingle();
            container.Bind<PressButton>().AsSingle();
            container.BindInterfacesAndSelfTo<HudControlsManager>().AsSingle();
            // The player's status takes what is eaten and the damage dealt to the player.
            container.BindInterfacesAndSelfTo<PlayerStatusManager>().AsSingle().NonLazy();
            // The popup that takes the player from an island back to the raft.
            container.BindWindow<BackToRaftPopupManager, UIBackToRaftPopup>("Popups/BackToRaft");
            // The recipes read off the items' prefabs, in their panel.
            container.Bind<UIRecipesPanel>().FromComponentInNewPrefab(Resources.Load<UIRecipesPanel>("Prefabs/UI/Panels/Recipes")).AsSingle();
            container.Bind<RecipesManager>().AsSingle();
        }
    }
}
