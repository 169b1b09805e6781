using Survival.Signals;

namespace Statistics.Signals
{
    /// <summary>
    /// Sets a statistic to a value by key; StatisticsManager overwrites the local value.
    /// </summary>
    public class StatisticsSet : Signal<string, double>
    {
    }
}
