namespace Survival.Signals
{
    /// <summary>
    /// A pickup is to be done.
    /// </summary>
    public class DoPickup : Signal
    {
    }
}
