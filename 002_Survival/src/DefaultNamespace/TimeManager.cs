using System;

namespace DefaultNamespace
{
    /// <summary>
    /// The game's clock for timers kept between sessions.
    /// </summary>
    public static class TimeManager
    {
        /// <summary>
        /// Now, in Unix seconds (UTC).
        /// </summary>
        public static long UTCProviderUnixSec => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

        /// <summary>
        /// Where in the (UTC) day a day ends, in seconds: 0 at midnight, moved by SetOffsetDayEnd.
        /// </summary>
        public static long OffsetDayEnd { get; private set; }

        /// <summary>
        /// Days end from now on at this time of day.
        /// </summary>
        public static void SetOffsetDayEnd() => OffsetDayEnd = UTCProviderUnixSec % 86400;
    }
}
