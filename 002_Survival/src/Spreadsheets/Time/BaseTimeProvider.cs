using System;

namespace Spreadsheets.Time
{
    /// <summary>
    /// The game's clock: GetTime is the current time in Unix milliseconds, CurrentDateTime the
    /// same moment as a UTC DateTime.
    /// </summary>
    public class BaseTimeProvider
    {
        public DateTime CurrentDateTime => DateTime.UtcNow;

        public long GetTime()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }
    }
}
