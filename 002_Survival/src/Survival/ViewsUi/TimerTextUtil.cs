namespace Survival.ViewsUi
{
    /// <summary>
    /// Seconds as a timer's text shows them: the two largest units, "1h 5m", "4m 10s", "30s".
    /// </summary>
    public static class TimerTextUtil
    {
        public static string SecondsToFancyString(long seconds)
        {
            if (seconds < 0)
                seconds = 0;
            if (seconds >= 3600)
                return $"{seconds / 3600}h {seconds / 60 % 60}m";
            return seconds >= 60 ? $"{seconds / 60}m {seconds % 60}s" : $"{seconds}s";
        }

        public static string ToFancyTime(this int seconds) => SecondsToFancyString(seconds);
    }
}
