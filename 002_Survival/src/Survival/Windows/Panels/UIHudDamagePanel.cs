using Acme.Gui.Abstractions;

namespace Survival.Windows.Panels
{
    /// <summary>
    /// The damage panel of the HUD.
    /// </summary>
    public class UIHudDamagePanel : AbstractPanel
    {
    }
}
