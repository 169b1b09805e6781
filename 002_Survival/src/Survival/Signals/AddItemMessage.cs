namespace Survival.Signals
{
    /// <summary>
    /// Shows the message of an item added, with its count.
    /// </summary>
    public class AddItemMessage : Signal<Things.Models.ThingType, int>
    {
    }
}
