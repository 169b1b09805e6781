namespace Survival.Signals
{
    /// <summary>
    /// Shows a message of an item and a count at once.
    /// </summary>
    public class AddMessage : Signal<Things.Models.ThingType, int>
    {
    }
}
