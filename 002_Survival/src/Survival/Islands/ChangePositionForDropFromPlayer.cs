namespace Survival.Islands
{
    /// <summary>
    /// Moves the drop left by the player to a new position.
    /// </summary>
    public class ChangePositionForDropFromPlayer
    {
    }
}
