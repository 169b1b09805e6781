using Survival.Signals;

namespace Statistics.Signals
{
    /// <summary>
    /// A statistic was set: its key and value, for listeners that react to game events.
    /// </summary>
    public class StatisticEvent : Signal<string, double>
    {
    }
}
