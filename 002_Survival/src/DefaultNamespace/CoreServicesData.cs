using System;
using System.Collections.Generic;
using System.Linq;

namespace DefaultNamespace
{
    /// <summary>
    /// What the game's services keep for the session: the dates of the players' victories by theme.
    /// </summary>
    public static class CoreServicesData
    {
        public static List<VictoryDate> VictoryDates { get; } = new List<VictoryDate>();

        /// <summary>
        /// Whether any of the values reaches the top (meets the condition).
        /// </summary>
        public static bool ReachTop<T>(this IEnumerable<T> values, Func<T, bool> condition) => values.Any(condition);
    }

    /// <summary>
    /// A victory of a player in a theme, with its date (unix milliseconds).
    /// </summary>
    public class VictoryDate
    {
        public string Theme;
        public string Player;
        public long Value1;
    }
}
