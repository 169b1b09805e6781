namespace Survival.GlobalMap.MapView.MapWindowView
{
    /// <summary>
    /// Tells which location the player is at on the global map.
    /// </summary>
    public class CurrentLocationInformer
    {
    }
}
