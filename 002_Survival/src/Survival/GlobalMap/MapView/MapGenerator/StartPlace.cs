namespace Survival.GlobalMap.MapView.MapGenerator
{
    /// <summary>
    /// The place the player starts from on the global map.
    /// </summary>
    public class StartPlace
    {
    }
}
