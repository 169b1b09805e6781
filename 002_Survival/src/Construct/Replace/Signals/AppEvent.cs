using Survival.Signals;

namespace Construct.Replace.Signals
{
    public partial class ReplaceSignals
    {
        /// <summary>
        /// An event of the app (a link opened from a window).
        /// </summary>
        public class AppEventSignal : Signal<AppEvents>
        {
        }

        /// <summary>
        /// Switches the HUD's menu.
        /// </summary>
        public class ChangeMenuSignal : Signal<MenuEvents>
        {
        }
    }

    public class AppEvents
    {
        public bool IsLink;
    }

    public class MenuEvents
    {
        public enum MenuType
        {
            WeaponMenu
        }

        public MenuType Menu;
    }
}
