namespace Survival.Signals
{
    /// <summary>
    /// The application is quitting.
    /// </summary>
    public class ApplicationQuit : Signal
    {
    }
}
