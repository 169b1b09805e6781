using Survival.Signals;

namespace Statistics.Signals
{
    /// <summary>
    /// Adds one to a statistic by key.
    /// </summary>
    public class StatisticsInc : Signal<string>
    {
        public const string OPEN_RECIPE_LIST = "OpenRecipeList";
    }
}
