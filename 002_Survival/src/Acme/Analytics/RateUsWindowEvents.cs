namespace Acme.Analytics
{
    /// <summary>
    /// The rate-us window's events: the player rated the game or turned the window down.
    /// </summary>
    public class RateUsWindowEvents
    {
        private const string Name = "rate_us_window";

        private readonly AnalyticsManager _analytics;

        public RateUsWindowEvents(AnalyticsManager analytics)
        {
            _analytics = analytics;
        }

        public void Rate() => _analytics.TrackEvent(Name, "action", "rate");

        public void Reject() => _analytics.TrackEvent(Name, "action", "reject");
    }
}
