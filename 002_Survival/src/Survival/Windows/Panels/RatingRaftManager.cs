namespace Survival.Windows.Panels
{
    /// <summary>
    /// Manages the rating of the raft.
    /// </summary>
    public class RatingRaftManager
    {
    }
}
