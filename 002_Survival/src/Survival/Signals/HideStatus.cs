namespace Survival.Signals
{
    /// <summary>
    /// Hides the status hint.
    /// </summary>
    public class HideStatus : Signal
    {
    }
}
