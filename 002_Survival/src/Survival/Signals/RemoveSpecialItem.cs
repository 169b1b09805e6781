namespace Survival.Signals
{
    /// <summary>
    /// A special item was removed.
    /// </summary>
    public class RemoveSpecialItem : Signal
    {
    }
}
