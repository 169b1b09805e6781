namespace Acme.Gui.Abstractions
{
    /// <summary>
    /// A window view's transitions: as it shows and as it hides.
    /// </summary>
    public enum Transition
    {
        OnShown,
        OnHidden
    }
}
