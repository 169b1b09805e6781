using Survival.Models;

namespace Markers.WinkSystem.StationProgress
{
    /// <summary>
    /// Groups the timestamp, duration and recipe entries that together describe one station's
    /// running job.
    /// </summary>
    public class DataFromLongEntry
    {
        public LongEntry Timestamp; // 0x10
        public LongEntry Duration; // 0x18
        public LongEntry Recipe; // 0x20

        /// <summary>
        /// The station's cells and the state of each.
        /// </summary>
        public CellProgress[] CellsInstance;
        public States[] States;
    }
}
