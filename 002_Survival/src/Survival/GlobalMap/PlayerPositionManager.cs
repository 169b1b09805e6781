namespace Survival.GlobalMap
{
    /// <summary>
    /// Keeps where the player is on the global map.
    /// </summary>
    public class PlayerPositionManager
    {
    }
}
