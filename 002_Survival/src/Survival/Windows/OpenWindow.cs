using UnityEngine.Events;

namespace Survival.Windows
{
    /// <summary>
    /// Tells the HUD which screen is open: EventOnScreenStateChange is raised with the new state.
    /// </summary>
    public class OpenWindow
    {
        public readonly UnityEvent<ScreenState> EventOnScreenStateChange = new UnityEvent<ScreenState>();

        [Zenject.Inject] private Acme.Gui.Controllers.WindowsController _windows;

        /// <summary>
        /// The HUD's shortcuts: the backpack on the inventory, the sandbox, and the pause window, which holds
        /// the game's settings and its controls' sensitivity.
        /// </summary>
        public void Inventory() => _windows.Open<BackpackManager, string>(Widgets.DragInventoryAuxCtx.TypeId);

        public void Sandbox() => _windows.Open<SandboxWindowManager>();

        public void Preferences() => _windows.Open<PauseManager>();

        public void Controls() => _windows.Open<PauseManager>();
    }
}
