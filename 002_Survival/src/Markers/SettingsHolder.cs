using System.Collections.Generic;

namespace Markers
{
    /// <summary>
    /// The settings markers read: the player's home and the world's gift (their markers' names),
    /// and the names of the checkpoints of each season.
    /// </summary>
    public class SettingsHolder
    {
        public static SettingsHolder Instance { get; } = new SettingsHolder();

        public static readonly Place Home = new Place { Name = "home" };

        public const string WorldGiftEntity = "world_gift";

        public class Place
        {
            public string Name;
        }

        public readonly CheckPoints Points = new CheckPoints();

        public class CheckPoints
        {
            public readonly Dictionary<int, List<string>> NameBySeasons = new Dictionary<int, List<string>>
            {
                [0] = new List<string> { "winter" },
                [1] = new List<string> { "spring" },
                [2] = new List<string> { "summer" },
                [3] = new List<string> { "autumn" }
            };
        }
    }
}
