using System;

namespace Spreadsheets.Time
{
    /// <summary>
    /// The clock GameTimer reads: Now is the current moment in UTC.
    /// </summary>
    public class DateTimeProvider : BaseTimeProvider
    {
        public DateTime Now => CurrentDateTime;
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
