namespace Acme.Analytics
{
    /// <summary>
    /// A named value sent with an analytics event.
    /// </summary>
    public class Parameter
    {
        public readonly string Name;
        public readonly object Value;

        public Parameter(string name, object value)
        {
            Name = name;
            Value = value;
        }
    }

    public static class Parameters
    {
        public const string Place = "place";
    }

    public static class AnalyticsKeys
    {
        public const string OpenPDA = "open_pda";
    }

    /// <summary>
    /// Where the journal (the PDA) was opened from: early in the game, and after the tutorial.
    /// </summary>
    public static class AnalyticsPlaces
    {
        public const string PlaceShortLessFrom10First = "short_less_from_10_first";
        public const string PlaceMediumFirst = "medium_first";
    }
}
