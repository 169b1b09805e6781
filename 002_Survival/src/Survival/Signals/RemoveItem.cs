namespace Survival.Signals
{
    /// <summary>
    /// Removes an item.
    /// </summary>
    public class RemoveItem : Signal
    {
    }
}
