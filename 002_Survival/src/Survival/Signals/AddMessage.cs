namespace Survival.Signals
{
    /// <summary>
    /// Shows a message.
    /// </summary>
    public class AddMessage : Signal
    {
    }
}
