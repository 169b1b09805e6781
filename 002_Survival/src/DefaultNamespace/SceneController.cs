using System.Linq;
using DefaultNamespace.Data;
using NewBuild.GameDesignerData;

namespace DefaultNamespace
{
    /// <summary>
    /// Scene-wide questions about the placed constructions.
    /// </summary>
    public class SceneController
    {
        public static readonly SceneController instance = new SceneController();

        /// <summary>
        /// Some placed stairs lead up from the ground.
        /// </summary>
        public bool CheckStairsElevation() =>
            NewCache.AllNewBuilds.Values.Any(x => x.Type == (int)NewConstructionTypes.Stairs && x.Position.y > 0);
    }
}
