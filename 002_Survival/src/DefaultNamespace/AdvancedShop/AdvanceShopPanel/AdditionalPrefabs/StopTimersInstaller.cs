/*
 * Binds the stop-timer service as one shared StopTimersManager and hands it the settings asset
 * assigned in the inspector.
 */
using Zenject;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs
{
    public class StopTimersInstaller: MonoInstaller
    {
        [UnityEngine.SerializeField] private StopTimersSettings _stopTimersSettings;
        
        public override void InstallBindings()
        {
            // AsSingle means every component that injects IStopTimers shares the same timer list.
            Container.Bind<IStopTimers>().To<StopTimersManager>().AsSingle();
            Container.Bind<StopTimersSettings>().FromInstance(_stopTimersSettings).AsSingle();
        }
    }
}
