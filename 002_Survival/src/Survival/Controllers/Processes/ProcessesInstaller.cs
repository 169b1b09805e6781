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
            // The burner's fuel, loaded from the player's selection into the burner opened.
            Container.BindInterfacesAndSelfTo<Survival.Windows.Panels.NewStations.Burner.BurnerManager>().AsSingle();
            // An upgradable station's recipe list.
            Container.Bind<Survival.Views.Panels.UIRecipesUpgradablePanel>().FromComponentInNewPrefab(Resources.Load<Survival.Views.Panels.UIRecipesUpgradablePanel>("Prefabs/UI/Panels/RecipesUpgradable")).AsSingle();
            Container.Bind<Survival.Windows.Panels.RecipesUpgradableManager>().AsSingle();
        }
    }
}
