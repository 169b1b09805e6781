using System.Collections.Generic;
using UnityEngine;

namespace Survival.Ai.SearchPath
{
    /// <summary>
    /// The base of the maps the enemies search their paths on.
    /// </summary>
    public abstract class MapBase
    {
        /// <summary>
        /// How a cell is printed: "." for an open cell.
        /// </summary>
        protected virtual string NodeToString(Vector2Int point) => ".";

        /// <summary>
        /// The cells from start to end, each a step (straight or diagonal) from the one before.
        /// </summary>
        protected List<Vector2Int> FindPath(Vector2Int start, Vector2Int end)
        {
            var path = new List<Vector2Int> { start };
            for (var point = start; point != end; path.Add(point))
                point += new Vector2Int(System.Math.Sign(end.x - point.x), System.Math.Sign(end.y - point.y));
            return path;
        }
    }
}
