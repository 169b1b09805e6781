using Acme.Gui.Controllers;
using Zenject;

namespace Survival.Gui
{
    /// <summary>
    /// The window framework reached from code that holds no injected parts: the windows controller
    /// of the game (set when the project context initializes).
    /// </summary>
    public class GuiController : IInitializable
    {
        private readonly WindowsController _windows;

        public static GuiController Controller { get; private set; }

        public WindowsController Windows => _windows;

        public void Initialize() => Controller = this;
    }
}
