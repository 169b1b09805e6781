namespace Statistics.Signals
{
    /// <summary>
    /// A statistic to count up by that much.
    /// </summary>
    public class StatisticsIncSignal
    {
        public readonly StatisticsType Type;
        public readonly int Count;

        public StatisticsIncSignal(StatisticsType type, int count)
        {
            Type = type;
            Count = count;
        }
    }
}
