namespace Survival.Signals
{
    /// <summary>
    /// A characteristic (by name) changed by an amount.
    /// </summary>
    public class CharacteristicChanged : Signal<string, float>
    {
    }
}
