/*
 * Holds a cell, its start and its duration as long values.
 */
namespace Markers.WinkSystem.StationProgress
{
    public class PreProgress
    {
        public long Cell;

        public long Start;

        public long Duration;
    }
}
