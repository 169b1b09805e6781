/*
 * Binds one health bar view made from the ModernHealthBar prefab in Resources. The bar manager and
 * the enemy checker are bound as singles under their interfaces, so Zenject ticks the checker each
 * frame.
 */
using Installers;
using Survival.Helpers;
using Survival.Models;
using Survival.Signals;
using Zenject;

namespace DamageSystem.ModernHealthBars
{
    public class ModernHealthBarsInstaller : SimpleBaseMonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<ModernHealthBarView>().FromComponentInNewPrefab(UnityEngine.Resources.Load<ModernHealthBarView>("ModernHealthBar")).AsSingle();
            Container.BindInterfacesAndSelfTo<ModernHealthBarManager>().AsSingle();
            Container.BindInterfacesAndSelfTo<ModernHealthBarEnemyChecker>().AsSingle();
        }
    }
}
