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

        public void Inc(string uid, int count)
        {
            for (var i = 0; i < count; i++)
                Invoke(uid);
        }
    }
}
