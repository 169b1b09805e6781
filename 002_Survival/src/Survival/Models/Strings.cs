namespace Survival.Models
{
    /// <summary>
    /// The units a marker's timer shows.
    /// </summary>
    public static class Strings
    {
        public const string SURVIVAL_MARKER_TEXT_SECONDS = "s";
        public const string SURVIVAL_MARKER_TEXT_MINUTES = "m";
        public const string SURVIVAL_MARKER_TEXT_HOURS = "h";
        public const string SURVIVAL_MARKER_TEXT_DAYS = "d";
    }
}
