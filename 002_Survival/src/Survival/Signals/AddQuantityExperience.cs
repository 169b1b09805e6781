namespace Survival.Signals
{
    /// <summary>
    /// Adds an amount of experience points to the player.
    /// </summary>
    public class AddQuantityExperience : Signal<int>
    {
    }
}
