namespace Survival.Signals
{
    /// <summary>
    /// The player died.
    /// </summary>
    public class Die : Signal
    {
    }
}
