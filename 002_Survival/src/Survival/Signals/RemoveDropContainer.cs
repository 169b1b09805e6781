namespace Survival.Signals
{
    /// <summary>
    /// Removes the current drop container.
    /// </summary>
    public class RemoveDropContainer : Signal
    {
    }
}
