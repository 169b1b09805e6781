/*
 * Binds the targets manager interface and EnemyTargetCreate as single shared container instances.
 */
using Zenject;

namespace Survival.Ai.Targets
{
    public class EnemyTargetsInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<IEnemyTargetsManager>().To<EnemyTargetsManager>().AsSingle();
            Container.Bind<EnemyTargetCreate>().AsSingle();
        }
    }
}
