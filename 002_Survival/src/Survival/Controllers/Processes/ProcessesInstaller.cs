using Acme.Gui.Signals;
using DefaultNamespace.ProcessesExtended;
using DefaultNamespace.Survival.SequenceStation.StationUpgradePanel;
using Observer.Interfaces;
using Observer.Models;
using Survival.Controllers.Processes.Windows.NeedMore;
using Survival.Controllers.Windows.NeedMore;
using Survival.Controllers.Windows;
using Survival.Views;
using Survival.Windows;
using UnityEngine;
using Zenject;

namespace Survival.Controllers.Processes
{
    /// <summary>
    /// The game world's stations and processes: the built stations' productions (StationManager, which
    /// the builder hands each built station), the processes they run and their limits, and the
    /// processes' windows starter, and the popup of the process limit, and the station upgrade panel, the
    /// station's crafting window and the stations' quest statistics.
    /// </summary>
    public class ProcessesInstaller : MonoInstaller
    {
        [SerializeField] private ProcessesSettings _settings;
        [SerializeField] private Things.Models.ChristmasGifts _christmasGifts;

        public override void InstallBindings()
        {
            Container.BindInstance(_settings);
            // The processes count down with the time of the game in play (the activity on).
            var activity = new Observable<bool>(false);
            activity.SetValue(true);
            Container.Bind<IObserverLite<bool>>().FromInstance(activity).WhenInjectedInto<ProcessesManager>();
            Container.BindInterfacesAndSelfTo<ProcessesManager>().AsSingle().NonLazy();
            Container.Bind<ProcessesExtendedManager>().AsSingle();
            Container.Bind<ProcessesWindowsStarter>().AsSingle();
            Container.BindInterfacesAndSelfTo<StationManager>().AsSingle();
            Container.BindWindow<NeedMoreProcessesManager2, NeedMoreProcessesView>("Prefabs/UI/Windows/NeedMoreProcesses");
            Container.Bind<StationUpgradePanelView>().FromComponentInNewPrefab(Resources.Load<StationUpgradePanelView>("Prefabs/UI/Panels/StationUpgrade")).AsSingle();
            Container.BindInterfacesAndSelfTo<StationUpgradePanelManager>().AsSingle();
            Container.BindWindow<CraftUpgradableManager, UICraftUpgradableView>("Prefabs/UI/Windows/CraftUpgradable");
            Container.Bind<DefaultNamespace.QuestStationsHelper>().AsSingle();
            // The burner's fuel, loaded from the player's selection into the burner opened, and its panel
            // (the burner opens it), which looks the scene's parts up and hears the scene's signals.
            Container.BindInterfacesAndSelfTo<Survival.Windows.Panels.NewStations.Burner.BurnerManager>().AsSingle();
            global::Helpers.EnvironmentContext.Container = Container;
            SignalBusInstaller.Install(Container);
            Container.DeclareSignal<Containers.ChangeContainer>().OptionalSubscriber();
            Container.DeclareSignal<Containers.RedrawSignal>().OptionalSubscriber();
            Container.DeclareSignal<Adrvertise.CheckCountInterstitial>().OptionalSubscriber();
            Container.DeclareSignal<Adrvertise.ChangeAdvertiseType>().OptionalSubscriber();
            Container.DeclareSignal<Survival.Windows.Panels.NewStations.Burner.UpdateBadgeUpgrade>().OptionalSubscriber();
            Container.Bind<Survival.Windows.Panels.NewStations.Burner.BurnerPanel>().FromComponentInNewPrefab(Resources.Load<Survival.Windows.Panels.NewStations.Burner.BurnerPanel>("Prefabs/UI/Panels/Burner")).AsSingle();
            Container.BindInterfacesAndSelfTo<Survival.Windows.Panels.NewStations.Burner.BurnerPanelManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<Survival.Widgets.DragContainerOptionals>().AsSingle();
            // An upgradable station's recipe list.
            Container.Bind<Survival.Views.Panels.UIRecipesUpgradablePanel>().FromComponentInNewPrefab(Resources.Load<Survival.Views.Panels.UIRecipesUpgradablePanel>("Prefabs/UI/Panels/RecipesUpgradable")).AsSingle();
            Container.Bind<Survival.Windows.Panels.RecipesUpgradableManager>().AsSingle();
            // The status storage's panel: the station opened, upgraded with the things of the player's
            // backpack; its video turns the health regeneration on.
            Container.Bind<Survival.Views.UIPanels.UIStatusStoragePanel>().FromComponentInNewPrefab(Resources.Load<Survival.Views.UIPanels.UIStatusStoragePanel>("Prefabs/UI/Panels/StatusStorage")).AsSingle();
            Container.Bind<Containers.Controllers.StackContainer>().FromMethod(ctx => ctx.Container.Resolve<Survival.Drag.PlayerBackpacks.PlayerBackpacksManager>().GetLargeBackpack()).WhenInjectedInto<Survival.Windows.Panels.StatusStorageManager>();
            Container.BindInterfacesAndSelfTo<Survival.Windows.Panels.StatusStorageManager>().AsSingle();
            // The manufacture's panel (a manufacture opened shows it in the backpack window), and the thing the
            // player drags.
            Container.Bind<Survival.Views.Panels.UIManufacturePanel>().FromComponentInNewPrefab(Resources.Load<Survival.Views.Panels.UIManufacturePanel>("Prefabs/UI/Panels/Manufacture")).AsSingle();
            Container.Bind<Survival.Widgets.UIDragItem>().FromComponentInNewPrefab(Resources.Load<Survival.Widgets.UIDragItem>("Prefabs/UI/DragItem")).AsSingle();
            Container.Bind<Containers.Controllers.StackContainer>().FromMethod(_ => new Containers.Controllers.StackContainer()).WhenInjectedInto<Survival.Windows.Panels.ManufactureManager>();
            Container.BindInterfacesAndSelfTo<Survival.Windows.Panels.ManufactureManager>().AsSingle();
            // A station's upgrade window: what each level's upgrade gives its recipes and what it takes.
            Container.BindWindow<Survival.Windows.Panels.UpgradeStationManager, Survival.Views.UIPanels.UIUpgradeStationPanel>("Prefabs/UI/Windows/UpgradeStation");
            // The Christmas tree's panel: its gifts, and the container the tree's toys are taken into.
            Container.BindInstance(_christmasGifts);
            Container.Bind<Survival.Views.Panels.UIChristmasPanel>().FromComponentInNewPrefab(Resources.Load<Survival.Views.Panels.UIChristmasPanel>("Prefabs/UI/Panels/Christmas")).AsSingle();
            Container.Bind<Containers.Controllers.StackContainer>().FromMethod(_ => new Containers.Controllers.StackContainer()).WhenInjectedInto<Survival.Windows.Panels.ChristmasManager>();
            Container.Bind<Survival.Windows.Panels.ChristmasManager.Transitions>().AsSingle();
            Container.BindInterfacesAndSelfTo<Survival.Windows.Panels.ChristmasManager>().AsSingle();
            // The bounty collector's panel (a collector opened shows it in the backpack window) and its container.
            Container.Bind<Survival.Views.Panels.UICollectorPanel>().FromComponentInNewPrefab(Resources.Load<Survival.Views.Panels.UICollectorPanel>("Prefabs/UI/Panels/Collector")).AsSingle();
            Container.Bind<Containers.Controllers.StackContainer>().FromMethod(_ => new Containers.Controllers.StackContainer()).WhenInjectedInto<Survival.Windows.Panels.CollectorManager>();
            Container.BindInterfacesAndSelfTo<Survival.Windows.Panels.CollectorManager>().AsSingle();
            // The bonfire's panel (a bonfire opened shows it in the backpack window) and its popups.
            Container.Bind<Survival.Views.UIPanels.UIStationBonfirePanel>().FromComponentInNewPrefab(Resources.Load<Survival.Views.UIPanels.UIStationBonfirePanel>("Prefabs/UI/Panels/Bonfire")).AsSingle();
            Container.Bind<Survival.Windows.Panels.StationBonfireManager.Transitions>().AsSingle();
            // (Not stepped by the scene's stepper, which is made with the scene: the player's backpacks it takes
            // are made only once the player is loaded.)
            Container.Bind(typeof(IBackpack), typeof(Acme.Gui.Interfaces.IPanel), typeof(Survival.Windows.Panels.StationBonfireManager)).To<Survival.Windows.Panels.StationBonfireManager>().AsSingle();
        }
    }
}
