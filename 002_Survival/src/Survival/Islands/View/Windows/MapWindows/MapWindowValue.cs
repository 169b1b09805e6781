using System;

namespace Survival.Islands.View.Windows.MapWindows
{
    /// <summary>
    /// Values for the map travel window; OnSwim receives a bool when the player sets off.
    /// </summary>
    public class MapWindowValue
    {
        public int Energy;
        public int AccelerationTime;
        public int GoTime;
        public Action<bool> OnSwim;
        /// <summary>
        /// Whether the window opens for the fast trip.
        /// </summary>
        public bool IsFastSwimming;
    }
}
