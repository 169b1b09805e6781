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

        /// <summary>
        /// Told each statistic event (its key and count).
        /// </summary>
        public event System.Action<string, int> NewEvent
        {
            add => Listen(value);
            remove => Unlisten(value);
        }
    }
}
