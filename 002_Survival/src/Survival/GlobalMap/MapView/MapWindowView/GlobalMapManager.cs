namespace Survival.GlobalMap.MapView.MapWindowView
{
    /// <summary>
    /// Manages the global map.
    /// </summary>
    public class GlobalMapManager
    {
    }
}
