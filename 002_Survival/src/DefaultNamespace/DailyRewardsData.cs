using Survival.Models;

namespace DefaultNamespace
{
    /// <summary>
    /// Only named by RewardsData's asset menu entry (nameof); nothing calls it.
    /// </summary>
    public class DailyRewardsData : DownloadableScriptableObject
    {
    }
}
