namespace Acme.Gui.Interfaces
{
    /// <summary>
    /// Marks a window as a popup: it opens over the others.
    /// </summary>
    public interface IPopUp
    {
    }
}
