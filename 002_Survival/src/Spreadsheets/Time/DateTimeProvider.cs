using System;

namespace Spreadsheets.Time
{
    /// <summary>
    /// The clock the game's timers read: the device's current time.
    /// </summary>
    public class DateTimeProvider
    {
        public DateTime Now => DateTime.UtcNow;
    }

    public static class DateTimeMilliseconds
    {
        /// <summary>
        /// Milliseconds since 1970-01-01 (UTC), the unit GameTimer keeps its timers in.
        /// </summary>
        public static long GetTotalMiliseconds(this DateTime dateTime)
        {
            return (long)(dateTime.ToUniversalTime() - DateTime.UnixEpoch).TotalMilliseconds;
        }
    }
}
