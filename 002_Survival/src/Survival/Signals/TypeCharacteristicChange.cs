namespace Survival.Signals
{
    /// <summary>
    /// A change of the player's characteristics that an effect of the same name (with ".on") makes.
    /// </summary>
    public enum TypeCharacteristicChange
    {
        Boost
    }
}
