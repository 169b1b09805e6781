namespace Acme.Gui.Interfaces
{
    /// <summary>
    /// A window opened with a value: Open gets it before the window shows.
    /// </summary>
    public interface IOpen<in T>
    {
        void Open(T value);
    }
}
