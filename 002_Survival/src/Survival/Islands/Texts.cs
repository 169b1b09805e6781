using System;

namespace Survival.Islands
{
    /// <summary>
    /// Time texts of the island windows (kept out of namespace Survival.Texts, which EventPanel imports).
    /// </summary>
    public static class Texts
    {
        /// <summary>
        /// A count of seconds as a time span.
        /// </summary>
        public static TimeSpan DeltaTime(int seconds)
        {
            return TimeSpan.FromSeconds(seconds);
        }

        /// <summary>
        /// "mm:ss" under an hour, "h:mm:ss" from an hour on: 75 seconds read "01:15".
        /// </summary>
        public static string TimeSpanToString(TimeSpan time)
        {
            return time.TotalHours >= 1
                ? string.Format("{0}:{1:00}:{2:00}", (int)time.TotalHours, time.Minutes, time.Seconds)
                : string.Format("{0:00}:{1:00}", time.Minutes, time.Seconds);
        }

        /// <summary>
        /// The key's text in the language of the prefix ("en", "ru"); a key with no text gives the key back.
        /// </summary>
        public static string Local(this string key, string prefix) =>
            Enum.TryParse(prefix, true, out Acme.Localization.Enums.Language language)
                ? Acme.Localization.Controllers.LocalizationManager.Instance.ReturnText(key, language)
                : key;
    }
}
