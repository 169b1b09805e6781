namespace Survival
{
    /// <summary>
    /// The game's state while the player is inside a house, where noise counts.
    /// </summary>
    public class HouseGameState
    {
    }
}
