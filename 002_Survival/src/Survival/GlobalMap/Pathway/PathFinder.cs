using System.Collections.Generic;
using Survival.GlobalMap.Data;
using Survival.GlobalMap.MapView.MapGenerator;
using Pathfinding;
using UnityEngine;

namespace Survival.GlobalMap.Pathway
{
    public class PathFinder : MonoBehaviour
    {
        #region Serialize Fields

        [SerializeField]
        private MapIslandGenerator _mapIslandGenerator;
        [SerializeField]
        private Seeker _seeker;
        #endregion
        #region Public Methods

        public List<Vector3> FindPath(MapPoint startPoint, MapPoint endPoint)
        {
            var startIslandPosition = _mapIslandGenerator.GetIslandBy(startPoint.X, startPoint.Y);
            var endIslandPosition   = _mapIslandGenerator.GetIslandBy(endPoint.X, endPoint.Y);

            var path = Find(startIslandPosition, endIslandPosition);

            // The first two points are set to the exact island position, so the route begins where
            // the island is rather than on the nearest graph node; this is done only when there
            // are at least two points.
            if (path.vectorPath.Count >= 2)
            {
                path.vectorPath[0] = path.vectorPath[1] = startIslandPosition;

                // The last two points are set to the end island in the same way, leaving zero-length
                // segments at both ends.
                path.vectorPath[path.vectorPath.Count - 1] = path.vectorPath[path.vectorPath.Count - 2] = endIslandPosition;
            }

            return path.vectorPath;
        }

        #endregion
        #region Private Methods

        private Path Find(Vector3 start, Vector3 end)
        {
            ABPath targetPath = ABPath.Construct(start, end, null);

            // The traversal rules come from TagsProvider built with 1, which decides which tagged
            // nodes the search may cross.
            targetPath.traversalProvider = new TagsProvider(1);

            var path = _seeker.StartPath(targetPath);

            // Blocks until the search is done so FindPath can return the route synchronously, at
            // the cost of stalling the frame.
            path.BlockUntilCalculated();

            return path;
        }

        #endregion
    }
}
