namespace Statistics.Signals
{
    /// <summary>
    /// A statistic's key and the value added to it.
    /// </summary>
    public class StatisticsValue
    {
        public string Name;
        public double Data;
    }
}
