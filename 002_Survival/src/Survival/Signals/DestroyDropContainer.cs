namespace Survival.Signals
{
    /// <summary>
    /// Destroys the current drop container.
    /// </summary>
    public class DestroyDropContainer : Signal
    {
    }
}
