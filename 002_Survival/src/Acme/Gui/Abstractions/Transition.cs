namespace Acme.Gui.Abstractions
{
    /// <summary>
    /// A window view's transition: as it hides.
    /// </summary>
    public enum Transition
    {
        OnHidden
    }
}
