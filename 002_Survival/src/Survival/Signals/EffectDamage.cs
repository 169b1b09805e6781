namespace Survival.Signals
{
    /// <summary>
    /// An effect damaged the player: its kind and amount.
    /// </summary>
    public class EffectDamage : Signal<string, int>
    {
    }
}
