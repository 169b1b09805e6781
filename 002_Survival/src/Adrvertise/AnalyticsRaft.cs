namespace Adrvertise
{
    /// <summary>
    /// The game's analytics front. Partial: the members its callers use are added beside this file.
    /// </summary>
    public partial class AnalyticsRaft
    {
    }
}
