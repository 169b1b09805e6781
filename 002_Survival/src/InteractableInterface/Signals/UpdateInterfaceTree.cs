using Survival.Signals;

namespace InteractableInterface.Signals
{
    /// <summary>
    /// The interface tree changed and is to be refreshed.
    /// </summary>
    public class UpdateInterfaceTree : Signal
    {
        [Zenject.Inject] private Zenject.DiContainer _container;
        private readonly Acme.Gui.Controllers.WindowsController _windows;

        /// <summary>
        /// The storage the interface shows: the player's backpacks (looked up when asked, once the player is loaded).
        /// </summary>
        public Containers.Controllers.StackContainer GetStorage() =>
            _container?.Resolve<Survival.Drag.PlayerBackpacks.PlayerBackpacksManager>().GetLargeBackpack();

        /// <summary>
        /// The screen the interface is on: home while no window is open.
        /// </summary>
        public Survival.Windows.ScreenState GetState() =>
            _windows != null && _windows.IsAnyWindowOpened ? Survival.Windows.ScreenState.Backpack : Survival.Windows.ScreenState.Home;
    }
}
