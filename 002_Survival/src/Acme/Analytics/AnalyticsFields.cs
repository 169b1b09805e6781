namespace Acme.Analytics
{
    /// <summary>
    /// An event to send, by its name.
    /// </summary>
    public class AnalyticsFields
    {
        public string Event;
        public string Id;
        public string Type;
    }
}
