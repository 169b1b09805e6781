using Survival.Islands.Data;
using Survival.Islands.View.Windows.MapWindows.SwimIsland;

namespace Survival.Islands.View.Windows.MapWindows
{
    /// <summary>
    /// The island window's value for the island the player stands at: at its anchor, on it, and
    /// whether the anchor is open.
    /// </summary>
    public class MapSwimOpenData : SwimIslandValue
    {
        public Index Index { get => Island; set => Island = value; }
        public bool IsAnchor;
        public bool OnIsland;
        public bool IsOpenedAnchor;
    }
}
