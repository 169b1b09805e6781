using Acme.Gui.Interfaces;

namespace Survival
{
    /// <summary>
    /// A panel of the HUD, managed by the HudPanelManager.
    /// </summary>
    public interface IHud : IPanel
    {
    }
}
