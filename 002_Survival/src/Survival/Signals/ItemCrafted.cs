namespace Survival.Signals
{
    /// <summary>
    /// An item was crafted.
    /// </summary>
    public class ItemCrafted : Signal
    {
    }
}
