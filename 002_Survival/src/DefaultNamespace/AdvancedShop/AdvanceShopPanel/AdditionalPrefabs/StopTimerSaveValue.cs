using System;

namespace DefaultNamespace.AdvancedShop.AdvanceShopPanel.AdditionalPrefabs
{
    [Serializable]
    public class StopTimerSaveValue
    {
        /// <summary>
        /// Persisted timer value for a single uid, stored as long to hold large time values.
        /// </summary>
        public string Uid;
        public long Time;

        /// <summary>
        /// The timer's length in seconds, as GetTime and GetCurrentTime count it.
        /// </summary>
        public long HoursDuration;
    }
}
