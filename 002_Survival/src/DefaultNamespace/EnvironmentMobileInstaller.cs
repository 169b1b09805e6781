using DefaultNamespace.Survival.Days;
using EnvironmentMobile;
using UnityEngine;
using Zenject;

namespace DefaultNamespace
{
    public class EnvironmentMobileInstaller : MonoInstaller
    {
        [SerializeField] private EnvironmentMobileData _environmentMobileData;
        
        public override void InstallBindings()
        {
            // Binds the inspector-assigned asset as a single shared instance for injection.
            Container.Bind<EnvironmentMobileData>().FromInstance(_environmentMobileData).AsSingle();
            // The moving environment made around the player as time goes: the scene it is made for (the
            // game world's), the player's position, the pools of its objects, and the generator.
            Container.Bind<ActiveScene>().FromInstance(new ActiveScene("GameScene")).AsSingle();
            Container.Bind<IGetPosition>().To<EnvironmentMobilePosition>().AsSingle();
            Container.Bind<ResourcePreload>().AsSingle();
            Container.BindInterfacesTo<EnvironmentMobileGenerator>().AsSingle();
            // The scene's sun, which the days on the HUD turn as the world's time steps.
            Container.Bind<Other.Sun>().FromComponentInNewPrefab(Resources.Load<Other.Sun>("Sun")).AsSingle().NonLazy();
            Container.Bind<DaysView>().FromComponentInNewPrefab(Resources.Load<DaysView>("Prefabs/UI/Panels/Days")).AsSingle();
            Container.BindInterfacesAndSelfTo<DaysManager>().AsSingle();
        }
    }
}
