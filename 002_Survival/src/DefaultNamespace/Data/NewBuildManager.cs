using System.Linq;

namespace DefaultNamespace.Data
{
    /// <summary>
    /// The boxes of the placed constructions (those of NewCache).
    /// </summary>
    public class NewBuildManager
    {
        public static readonly NewBuildManager Instance = new NewBuildManager();

        public readonly Boxes AABBs = new Boxes();

        public class Boxes
        {
            /// <summary>
            /// Drops the construction of that box from the cache, so later checks no longer see it.
            /// </summary>
            public bool Remove(AABB box)
            {
                var placed = NewCache.AllNewBuilds.FirstOrDefault(x => x.Value.AABB1.Equals(box));
                return placed.Key != null && NewCache.AllNewBuilds.Remove(placed.Key);
            }
        }
    }
}
