namespace Survival.Signals
{
    /// <summary>
    /// Opens the station with this uid.
    /// </summary>
    public class OpenStation : Signal<string>
    {
    }
}
