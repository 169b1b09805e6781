using System;

namespace Spreadsheets.Time
{
    public static class CalendarHelpers
    {
        /// <summary>
        /// The moment a tick count stands for, the reverse of BaseTimeProvider.GetTicks.
        /// </summary>
        public static DateTime GetInfoToTime(long ticks)
        {
            return new DateTime(ticks, DateTimeKind.Utc);
        }

        public static long GetTicks(DateTime date) => date.Ticks;
    }
}
