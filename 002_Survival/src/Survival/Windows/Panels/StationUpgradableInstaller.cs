using Containers.Controllers;
using Survival.Signals;
using Survival.Views.UIPanels;
using UnityEngine;
using Zenject;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// The upgradable station's panel of the backpack window, opened by its station's kind (bound before
    /// the HUD's fabric panel, which takes any kind): its view, the containers' proxy it builds with, the
    /// recipe selected, the slots' prices in dublons and its speed-up costs, and the description its result's
    /// effects are shown with.
    /// </summary>
    public class StationUpgradableInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<UIStationUpgradablePanel>().FromComponentInNewPrefab(Resources.Load<UIStationUpgradablePanel>("Prefabs/UI/Panels/StationUpgradable")).AsSingle();
            Container.Bind<ContainersProxy>().AsSingle();
            Container.Bind<StationRecipeSelect>().AsSingle();
            Container.Bind<int[]>().FromMethod(c => c.MemberName == "_costs" ? new[] { 10, 20, 30, 40 } : new int[3])
                .WhenInjectedInto<StationUpgradableManager>();
            Container.BindInterfacesAndSelfTo<StationUpgradableManager>().AsSingle();
            Container.Bind<InteractableDescription.Views.Helpers.DescriptionService>()
                .FromComponentInNewPrefab(Resources.Load<InteractableDescription.Views.Helpers.DescriptionService>("Prefabs/UI/Description")).AsSingle();
        }
    }
}
