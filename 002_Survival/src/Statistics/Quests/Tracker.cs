namespace Statistics.Quests
{
    /// <summary>
    /// Tracks the quests' statistics in the game world.
    /// </summary>
    public class Tracker
    {
    }
}
