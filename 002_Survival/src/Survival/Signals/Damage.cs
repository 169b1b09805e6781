namespace Survival.Signals
{
    /// <summary>
    /// The player took damage: whether it is active, its kind and amount.
    /// </summary>
    public class Damage : Signal<bool, string, int>
    {
    }
}
