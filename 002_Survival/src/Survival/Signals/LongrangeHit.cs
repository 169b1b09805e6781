namespace Survival.Signals
{
    /// <summary>
    /// A long-range shot hit.
    /// </summary>
    public class LongrangeHit : Signal
    {
    }
}
