namespace Acme.Gui.Interfaces
{
    /// <summary>
    /// Marks a root window: only one is open at a time, opening one closes the other.
    /// </summary>
    public interface IRootWindow
    {
    }
}
