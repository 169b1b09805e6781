namespace Survival.Islands
{
    /// <summary>
    /// Manages the player's journey between islands.
    /// </summary>
    public class JourneyManager
    {
    }
}
