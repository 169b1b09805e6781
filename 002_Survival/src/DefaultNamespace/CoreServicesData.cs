using System.Collections.Generic;

namespace DefaultNamespace
{
    /// <summary>
    /// When the player reached each theme's goal (Unix milliseconds), and who did: a theme's
    /// records that began before are no longer new.
    /// </summary>
    public static class CoreServicesData
    {
        public static readonly List<VictoryDate> VictoryDates = new List<VictoryDate>();

        public class VictoryDate
        {
            public string Theme;
            public string Player;
            public long Value1;
        }
    }
}
