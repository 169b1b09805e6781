namespace Survival.Signals
{
    /// <summary>
    /// A hit as the player's status takes it: the amount, the status it lowers (its uid), the kind of the
    /// hit and whether an effect dealt it.
    /// </summary>
    public class DamageValues
    {
        public int Damage;
        public string Reason;
        public string Kind;
        public bool IsEffect;
    }
}
