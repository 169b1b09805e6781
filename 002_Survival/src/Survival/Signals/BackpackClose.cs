namespace Survival.Signals
{
    /// <summary>
    /// The backpack window closed.
    /// </summary>
    public class BackpackClose : Signal
    {
    }
}
