using Survival.Signals;

namespace Statistics.Signals
{
    /// <summary>
    /// Adds one to a statistic by key.
    /// </summary>
    public class StatisticsInc : Signal<string>
    {
        public const string OPEN_RECIPE_LIST = "OpenRecipeList";

        /// <summary>
        /// Adds count to the statistic of that type and uid.
        /// </summary>
        public void Dispatch(StatisticsType type, int count, string uid)
        {
            for (var i = 0; i < count; i++)
                Invoke($"{type}.{uid}");
        }

        /// <summary>
        /// Adds count to the achievement's statistic.
        /// </summary>
        public void Dispatch(AchievementTypes type, int count)
        {
            for (var i = 0; i < count; i++)
                Invoke(type.ToString());
        }

        public void Dispatch(StatisticsIncSignal signal)
        {
            for (var i = 0; i < signal.Count; i++)
                Invoke(signal.Type.ToString());
        }

        /// <summary>
        /// A menu's item clicked: counted by the item and its place, and sent as the event with its parameter.
        /// </summary>
        public enum ItemMenuEnum
        {
            CollectResult
        }

        [Zenject.Inject(Optional = true)] private Acme.Analytics.AnalyticsManager _analytics;

        public void ClickItem(ItemMenuEnum item, string place, string name, Acme.Analytics.Parameter parameter)
        {
            Invoke(item + "." + place);
            _analytics?.SendBothWithParam(name, parameter);
        }

        public void Inc(string uid, int count)
        {
            for (var i = 0; i < count; i++)
                Invoke(uid);
        }

        [Zenject.Inject(Optional = true)] private StatisticsManager _statisticsManager;

        /// <summary>
        /// How many times the player has started the game again.
        /// </summary>
        public int NumberRestart => this["Restart"];

        public void Inc(StatisticsType type) => Inc(type.ToString(), 1);

        /// <summary>
        /// The statistics by uid, as whole numbers (0 for one not counted): one raised counts the rise.
        /// </summary>
        public int this[string uid]
        {
            get => (int)(_statisticsManager?.Get(uid) ?? 0);
            set => Inc(uid, value - this[uid]);
        }
    }
}
