using Acme.Gui.Abstractions;

namespace Survival.Views.Panels
{
    /// <summary>
    /// The belt panel of the HUD.
    /// </summary>
    public class UIHudBeltPanel : AbstractPanel
    {
    }
}
