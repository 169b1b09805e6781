namespace Markers.WinkSystem.StationProgress
{
    /// <summary>
    /// Named by StationUpgradableManager's injected field only; nothing calls it.
    /// </summary>
    public class StationClose
    {
    }
}
