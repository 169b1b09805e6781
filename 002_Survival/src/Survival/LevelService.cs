namespace Survival
{
    /// <summary>
    /// The island the player is on (0, the first, until one is set).
    /// </summary>
    public class LevelService
    {
        public static LevelService Instance { get; } = new LevelService();

        public int currentIsland;
    }
}
