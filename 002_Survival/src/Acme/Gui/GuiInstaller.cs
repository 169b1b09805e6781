using Acme.Gui.Controllers;
using Acme.Gui.Signals;
using Zenject;

namespace Acme.Gui
{
    /// <summary>
    /// The window framework's shared parts, one of each for the whole game: the windows
    /// controller, the back signals and the pause.
    /// </summary>
    public class GuiInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            Install(Container);
        }

        public static void Install(DiContainer container)
        {
            container.Bind<WindowsController>().AsSingle();
            container.Bind<OnBack>().AsSingle();
            container.Bind<OnBackWindow>().AsSingle();
            container.Bind<OnBackFull>().AsSingle();
            container.Bind<Pause>().AsSingle();
            container.Bind<PauseSettings>().AsSingle();
            container.BindInterfacesAndSelfTo<Survival.Gui.GuiController>().AsSingle().NonLazy();
        }
    }
}
