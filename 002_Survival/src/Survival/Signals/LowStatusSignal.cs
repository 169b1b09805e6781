namespace Survival.Signals
{
    /// <summary>
    /// A status of the player fell low.
    /// </summary>
    public class LowStatusSignal : Signal
    {
    }
}
