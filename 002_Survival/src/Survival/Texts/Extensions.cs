namespace Survival.Texts
{
    public static class Extensions
    {
        /// <summary>
        /// A stack as "count/max", e.g. "2/5".
        /// </summary>
        public static string GetStack(int count, int max) => $"{count}/{max}";

        /// <summary>
        /// Seconds as minutes and seconds, e.g. 125 gives "02:05".
        /// </summary>
        public static string ParseTimeMinutes(long seconds) => $"{seconds / 60:00}:{seconds % 60:00}";
    }
}
