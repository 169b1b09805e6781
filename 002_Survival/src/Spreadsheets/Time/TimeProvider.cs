using System;

namespace Spreadsheets.Time
{
    /// <summary>
    /// Converts to and from the time providers' ticks, which are milliseconds (BaseTimeProvider.GetTime).
    /// </summary>
    public static class TimeProvider
    {
        public static long GetTicksForSeconds(int seconds)
        {
            return seconds * 1000L;
        }

        /// <summary>
        /// Minutes and seconds, e.g. 75000 gives "01:15".
        /// </summary>
        public static string GetStringForTicks(long ticks)
        {
            var time = TimeSpan.FromMilliseconds(ticks);
            return string.Format("{0:00}:{1:00}", (int)time.TotalMinutes, time.Seconds);
        }
    }
}
