using Survival.Signals;

namespace Statistics.Signals
{
    /// <summary>
    /// A statistic event happened: its key and count, heard by quests, dialogs and tutorials.
    /// </summary>
    public class StatisticsHappened : Signal<string, int>
    {
        public const string OPEN_RECIPE = "OpenRecipe";

        /// <summary>
        /// The event happened once.
        /// </summary>
        public void Send(string key) => Send(key, 1);
    }
}
