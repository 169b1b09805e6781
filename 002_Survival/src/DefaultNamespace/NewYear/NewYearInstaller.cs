/*
 * Registers the holiday event's main and info windows by their prefab resource paths, one shared
 * Transitions instance, and the player's backpack container as the stack container that the main
 * window's manager pays from.
 */
using Acme.Gui.Signals;
using DefaultNamespace.NewYear.InfoPop;
using Zenject;

namespace DefaultNamespace.NewYear
{
    /// <summary>
    /// The holiday event's window, its info popup and the player's container it pays from.
    /// </summary>
    public class NewYearInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Container.BindWindow<NewYearWindowManager, NewYearWindowView>("Prefabs/UI/Windows/NewYear");
            Container.BindWindow<NewYearInfoWindowManager, NewYearInfoWindowView>("Prefabs/UI/Windows/NewYearInfo");
            Container.Bind<NewYearWindowManager.Transitions>().AsSingle();
            // This binding serves only NewYearWindowManager, and the container is read from the
            // resolved PlayerBackpacksManager each time it is injected.
            Container.Bind<Containers.Controllers.StackContainer>().FromMethod(c => c.Container.Resolve<global::Survival.Drag.PlayerBackpacks.PlayerBackpacksManager>().PlayerContainer).WhenInjectedInto<NewYearWindowManager>();
        }
    }
}
