namespace Survival.Signals
{
    /// <summary>
    /// A backpack of the player was activated.
    /// </summary>
    public class PlayerBackpackActivate : Signal
    {
    }
}
