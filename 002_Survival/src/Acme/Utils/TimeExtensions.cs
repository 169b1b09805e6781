using System;

namespace Acme.Utils
{
    public static class TimeExtensions
    {
        /// <summary>
        /// Seconds as a countdown shows them, "hh:mm:ss" (whole days count into the hours); 3725
        /// gives "01:02:05", and a time past gives "00:00:00".
        /// </summary>
        public static string Time(this long seconds)
        {
            var time = TimeSpan.FromSeconds(Math.Max(0, seconds));
            return $"{(int)time.TotalHours:00}:{time.Minutes:00}:{time.Seconds:00}";
        }

        public static string ToTimeString(this long seconds) => seconds.Time();
    }
}
