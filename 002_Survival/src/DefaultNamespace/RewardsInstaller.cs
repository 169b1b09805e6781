/*
 * Registers the rewards feature's bindings with Zenject in three groups: the daily prize window,
 * the daily and weekly prizes, and the timed prizes. Prefab-backed views are bound in two ways.
 * Windows become factories that load a prefab by name from Resources, and each call creates a new
 * copy. The timed-prize window and its cell are single instances built from prefab references on
 * the data asset. After the groups are bound, tick ordering is set between the post-tutorial
 * starter and the two timed-prize classes.
 */
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using LoadLevelManager.Signals;
using Zenject;
using UnityEngine;

namespace DefaultNamespace
{
    public class RewardsInstaller : MonoInstaller
    {
        [SerializeField] private RewardsData _data;
        
        public override void InstallBindings()
        {
            InstallDaily();
            InstallWeekly();
            InstallTime();

            Container.BindTickableExecutionOrder<RewardsAfterTutorialStarter, TimeRewardManager>();
            Container.BindTickableExecutionOrder<RewardsAfterTutorialStarter, TimeRewardWindowManager>();
        }

        /// <summary>
        /// Despite its name, this binds the daily prizes' manager as well as the weekly panel.
        /// </summary>
        private void InstallWeekly()
        {
            // The daily and weekly prizes' manager and the quests window's panel that shows them.
            Container.Bind<DailyRewardsManager>().AsSingle();
            // The prizes wait for the server's time, whose request runs on the scene's helper (the activities bind it).
            Container.BindWindow<DailyRewardsPanelManager, DailyRewardPanelView>("Prefabs/UI/Quests/DailyRewardsPanel");
        }

        private void InstallTime()
        {
            // In Zenject a lower tick priority runs earlier, so -10 puts the window's Tick ahead
            // of tickables left at the default of 0.
            Container.BindTickableExecutionOrder<TimeRewardWindowManager>(-10);
            
            // Both the window and the cell are built from prefab references on the data asset, not
            // from Resources names.
            BindControllWindow(_data.TimeWindowPrefab);
            BindControllWindow(_data.CellPrefab);
            
            // Shares the serialized asset, so every manager that injects RewardsData reads the
            // same tables.
            Container.Bind<RewardsData>().FromInstance(_data);
            Container.Bind<TimeRewardManager>().AsSingle();

            Container.BindSignal<UnloadLevel>();
            
            // NonLazy creates the starter while the container is installed, so it runs even though
            // nothing requests it.
            Container.BindInterfacesAndSelfTo<RewardsAfterTutorialStarter>().AsSingle().NonLazy();
        }

        private void InstallDaily()
        {
            BindWindow<UltraModernDailyPrizeWindowPrefab>(_data.DailyWindowPrefabName);
            BindWindow<UltraModernDailyPrizeCell>(_data.DailyCellPrefabName);
            
            Container.Bind<UltraModernDailyPrizeManager>().AsSingle();
        }
        
        /// <summary>
        /// FromMethod together with AsSingle instantiates the prefab through the container the
        /// first time T is resolved, which injects its components, and returns that same copy on
        /// every later resolve.
        /// </summary>
        private void BindControllWindow<T>(T prefab)
            where T : Object
        {
            Container
                .Bind<T>()
                .FromMethod(x => x.Container.InstantiatePrefabForComponent<T>(prefab))
                .AsSingle();
        }
        
        /// <summary>
        /// Each Create on the factory loads the named Resources prefab into a new instance,
        /// parented under the GUI view transform group.
        /// </summary>
        private void BindWindow<T>(string prefabName)
            where T : Object
        {
            Container.BindFactory<
                T,
                PlaceholderFactory<T>>()
                .FromResource(prefabName)
                .UnderTransformGroup(UnderTransformGroupNames.GUI_VIEW);
        }
    }
}
