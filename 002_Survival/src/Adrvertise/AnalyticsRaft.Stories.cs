namespace Adrvertise
{
    /// <summary>
    /// A plain event with one parameter, kept by the AnalyticsManager (e.g. how far a story was read).
    /// </summary>
    public partial class AnalyticsRaft
    {
        public void Send(string name, string parameter, string value) =>
            _analyticsManager.TrackEvent(name, parameter, value);
    }
}
