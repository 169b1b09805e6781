namespace Adrvertise
{
    /// <summary>
    /// The swim window: the journey it finished at once (its time left), and the window's start and close.
    /// </summary>
    public partial class AnalyticsRaft
    {
        public void SendStart(float time) =>
            _analyticsManager.TrackEvent("swim_start", "time", time);

        public void OnBeforeStart(float time) =>
            _analyticsManager.TrackEvent("swim_window", "start", time);

        public void OnBeforeClose(float time) =>
            _analyticsManager.TrackEvent("swim_window", "close", time);
    }
}
