using SimpleJSON;

namespace Adrvertise
{
    /// <summary>
    /// An event with its data as a JSON object (the dublons spent and got), kept by the
    /// AnalyticsManager; returns itself so events chain.
    /// </summary>
    public partial class AnalyticsRaft
    {
        public AnalyticsRaft Track(string name, JSONObject data)
        {
            _analyticsManager.TrackEvent(name, "data", data.ToString());
            return this;
        }
    }
}
