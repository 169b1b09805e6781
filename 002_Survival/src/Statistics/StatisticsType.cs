namespace Statistics
{
    /// <summary>
    /// How a statistic counts: Classic adds up.
    /// </summary>
    public enum StatisticsType
    {
        Classic
    }
}
