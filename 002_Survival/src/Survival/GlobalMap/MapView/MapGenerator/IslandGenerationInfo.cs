using Survival.Islands.Data;

namespace Survival.GlobalMap.MapView.MapGenerator
{
    /// <summary>
    /// How a generated island looks.
    /// </summary>
    public class IslandGenerationInfo
    {
        public IslandTypes IslandType;
    }
}
