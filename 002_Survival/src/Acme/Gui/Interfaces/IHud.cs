namespace Acme.Gui.Interfaces
{
    /// <summary>
    /// Marks a panel of the HUD window.
    /// </summary>
    public interface IHud : IPanel
    {
    }
}
