using Survival.Signals;

namespace Statistics.Signals
{
    /// <summary>
    /// A statistic's local value changed: its key and new value.
    /// </summary>
    public class StatisticsChange : Signal<string, double>
    {
    }
}
