namespace Survival.Signals
{
    /// <summary>
    /// Shows a status hint.
    /// </summary>
    public class ShowStatus : Signal
    {
    }
}
