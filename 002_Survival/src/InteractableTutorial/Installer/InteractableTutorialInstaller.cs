/*
 * Registers the tutorial services in the Zenject container as single shared instances.
 * BindInterfacesAndSelfTo also exposes the manager through its interfaces, so Zenject calls its
 * Initialize and Dispose.
 */
using InteractableInterface;
using Zenject;

namespace InteractableTutorial.Installer
{
    public class InteractableTutorialInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.BindInterfacesAndSelfTo<InteractableTutorialManager>().AsSingle();
            Container.Bind<InteractableTutorialStepManager>().AsSingle();
            Container.Bind<InteractableTutorialAnalyticManager>().AsSingle();
            Container.Bind<InteractableManager>().AsSingle();
        }
    }
}
