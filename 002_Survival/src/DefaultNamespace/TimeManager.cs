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
    }
}
