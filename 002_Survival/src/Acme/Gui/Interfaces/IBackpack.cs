namespace Acme.Gui.Interfaces
{
    /// <summary>
    /// Marks a panel of the backpack window.
    /// </summary>
    public interface IBackpack
    {
    }
}
