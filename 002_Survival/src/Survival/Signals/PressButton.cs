using Survival.Windows.Panels;

namespace Survival.Signals
{
    /// <summary>
    /// A HUD control button was pressed.
    /// </summary>
    public class PressButton : Signal<HudControlsManager.TypeButtons>
    {
    }
}
