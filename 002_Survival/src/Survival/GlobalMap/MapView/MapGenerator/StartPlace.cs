using Survival.GlobalMap.Data;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    /// <summary>
    /// The place the player starts from on the global map.
    /// </summary>
    public class StartPlace
    {
        /// <summary>
        /// Whether the game is still loading, while the start place stands for the player's place.
        /// </summary>
        public bool IsLoading;

        public MapPoint MapPoint = MapPoint.DefaultPoint;
    }
}
