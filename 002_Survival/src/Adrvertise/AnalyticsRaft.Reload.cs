namespace Adrvertise
{
    /// <summary>
    /// The game started over after a respawn reset the save.
    /// </summary>
    public partial class AnalyticsRaft
    {
        public void OnReloadScene() =>
            _analyticsManager.TrackEvent("reload_scene", "reason", "respawn");
    }
}
