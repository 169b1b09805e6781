namespace Survival.Signals
{
    /// <summary>
    /// A special item was added.
    /// </summary>
    public class AddSpecialItem : Signal
    {
    }
}
