namespace MainScreen.Calc
{
    /// <summary>
    /// One of the total stats MapInstaller binds to IntTotalStat.
    /// </summary>
    public class StatueTotalStatsPercent : IntTotalStat
    {
    }
}
