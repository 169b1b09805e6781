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
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + _scrolled;
        }

        /// <summary>The game's time as a Unix timestamp in milliseconds, the same as GetTime.</summary>
        public long GetConvertedTimestampMilliseconds() => GetTime();

        public DateTime GetCurrentTime() => CurrentDateTime;

        /// <summary>The moment a delay in seconds from now ends.</summary>
        public DateTime ToDate(long delay) => GetCurrentTime().AddSeconds(delay);

        public long GetTicks(DateTime date) => date.Ticks;

        /// <summary>The clock behind this provider: itself.</summary>
        public BaseTimeProvider TimeProvider => this;

        public long CurrentTimeUnixSec => GetTime() / 1000;

        /// <summary>
        /// The clock is the device's, always up to date: onUpdated is told at once, and nothing is kept
        /// to unsubscribe from.
        /// </summary>
        public void UpdateTime(Action onUpdated) => onUpdated?.Invoke();

        public void UnsubscribeFromTimeUpdated(Action onUpdated)
        {
        }

        /// <summary>
        /// A delay in seconds on this clock: the device's clock runs at real time, so it is the same.
        /// </summary>
        public float GetDelay(float delay) => delay;

        private long _scrolled;

        /// <summary>
        /// The game's time in Unix seconds; scrolled, the game's time stands at those seconds now.
        /// </summary>
        public long GetUtcSeconds() => CurrentTimeUnixSec;

        public void ScrollToSeconds(long seconds) => _scrolled += seconds * 1000 - GetTime();

        /// <summary>The game's time as a UTC DateTime (scrolled with it).</summary>
        public DateTime UtcNow() => DateTimeOffset.FromUnixTimeMilliseconds(GetTime()).UtcDateTime;
    }

    public static class UnixTimeExtensions
    {
        /// <summary>Whether this moment (Unix seconds) is at or past the given one.</summary>
        public static bool IsPassed(this long now, long time) => now >= time;

        /// <summary>The moment a date text names, in Unix seconds (none named: now).</summary>
        public static long ToTimestamp(this string date) =>
            string.IsNullOrEmpty(date) ? DateTimeOffset.UtcNow.ToUnixTimeSeconds() : DateTimeOffset.Parse(date).ToUnixTimeSeconds();

        /// <summary>A UTC moment in Unix seconds.</summary>
        public static int ToNormalTime(this DateTime date) => (int)new DateTimeOffset(date, TimeSpan.Zero).ToUnixTimeSeconds();
    }
}
