namespace Survival.Signals
{
    /// <summary>
    /// Moves the player by itself (to a resource, home).
    /// </summary>
    public class AutoMove : Signal
    {
    }
}
