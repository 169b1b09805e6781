using System.Collections.Generic;

namespace Markers
{
    /// <summary>
    /// The settings markers read: the names of the checkpoints of each season.
    /// </summary>
    public class SettingsHolder
    {
        public static SettingsHolder Instance { get; } = new SettingsHolder();

        public readonly CheckPoints Points = new CheckPoints();

        public class CheckPoints
        {
            public readonly Dictionary<int, List<string>> NameBySeasons = new Dictionary<int, List<string>>();
        }
    }
}
