namespace Survival.Signals
{
    /// <summary>
    /// The uids the enemies tell their finished actions by.
    /// </summary>
    public interface IEnemyAlerts
    {
        const string ACTION_DONE_SHARK = "shark";
    }
}
