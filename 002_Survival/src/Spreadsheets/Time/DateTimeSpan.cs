using System;

namespace Spreadsheets.Time
{
    /// <summary>
    /// A span of ticks as a station's timers read it: in seconds, minutes and as a TimeSpan, written
    /// as mm:ss.
    /// </summary>
    public readonly struct DateTimeSpan
    {
        public readonly long Ticks;

        public DateTimeSpan(long ticks)
        {
            Ticks = ticks;
        }

        public TimeSpan TotalTimeSpan => TimeSpan.FromTicks(Ticks);

        public long ToSeconds => Ticks / TimeSpan.TicksPerSecond;

        public double ToMinutes => TotalTimeSpan.TotalMinutes;

        public string FormatSeconds() => TotalTimeSpan.FormatSeconds();

        public static DateTimeSpan operator -(DateTimeSpan span, TimeSpan other) => new DateTimeSpan(span.Ticks - other.Ticks);
    }

    public static class DateTimeSpanExtensions
    {
        public static string FormatSeconds(this TimeSpan span) => $"{(int)Math.Max(0, span.TotalMinutes):00}:{Math.Max(0, span.Seconds):00}";

        public static long Round(this double value) => (long)Math.Round(value);
    }
}
