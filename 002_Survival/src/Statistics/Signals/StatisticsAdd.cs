using Survival.Signals;

namespace Statistics.Signals
{
    /// <summary>
    /// Adds a value to a statistic by key; StatisticsManager sums it into the local value.
    /// </summary>
    public class StatisticsAdd : Signal<string, double>
    {
        public void Add(string key, double value) => Invoke(key, value);
    }
}
