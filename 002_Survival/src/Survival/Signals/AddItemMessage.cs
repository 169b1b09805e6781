namespace Survival.Signals
{
    /// <summary>
    /// Shows the message of an item added.
    /// </summary>
    public class AddItemMessage : Signal
    {
    }
}
