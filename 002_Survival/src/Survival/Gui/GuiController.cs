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

        public static GuiController Instance => Controller;

        /// <summary>
        /// The screen the game shows: the camp while the game world's scene is loaded.
        /// </summary>
        public ScreenUid CurrentScreenUid => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "GameScene" ? ScreenUid.Camp : ScreenUid.Map;
    }
}
