namespace Acme.Analytics
{
    /// <summary>
    /// An event to send, by its name, or what was shown (its id and type).
    /// </summary>
    public class AnalyticsFields
    {
        public string Event;
        public string Id;
        public string Type;
    }
}
