/*
 * Keeps one polyline per path owner, along with the length of each of its segments, and turns a
 * progress fraction along that line into a world position. AddPath measures a route, caches its
 * segment lengths and replaces any earlier entry for the same owner. GetPoint then walks those
 * cached lengths to find the segment holding the requested distance and interpolates inside it.
 * Delete drops an owner's entry. The static GetFullLength measures a route without storing it.
 */
using System.Collections.Generic;
using Survival.GlobalMap.Pathway.Data;
using UnityEngine;

namespace Survival.GlobalMap.Pathway
{
    public class PathCalculator
    {
        /// <summary>
        /// Holds at most one entry per owner, because AddPath overwrites a matching entry instead
        /// of appending.
        /// </summary>
        private List<PathInfo> _paths = new List<PathInfo>();

        public float AddPath(PathOwner owner, List<Vector3> path)
        {
            var length = GetFullLength(path);
            var info = new PathInfo
            {
                Owner   = owner,
                Lengths = new List<float>(),
                Points  = path
            };

            // One length per consecutive pair of points, so Lengths.Count is Points.Count - 1. For
            // example, 3 points give 2 lengths, and a path of zero or one point gives none.
            for (var i = 0; i < path.Count - 1; i++)
                info.Lengths.Add((path[i + 1] - path[i]).magnitude);

            int index = -1;

            // Looks for an existing entry for this owner, so a new route replaces the old one in
            // place.
            for (int i = 0; i < _paths.Count; i++)
            {
                if (_paths[i].Owner == owner)
                {
                    index = i;
                    break;
                }
            }

            if (index < 0)
                _paths.Add(info);
            else
                _paths[index] = info;
            
            return length;
        }

        public Vector3 GetPoint(PathOwner owner, double progress)
        {
            var point = Vector3.zero;
            for (var i = 0; i < _paths.Count; i++)
            {
                if (_paths[i].Owner != owner)
                    continue;

                // The progress fraction becomes a distance along the line. With lengths [3, 4] and
                // progress 0.5 that is 3.5; 3.5 > 3 leaves 0.5 after subtracting, and 0.5 <= 4
                // picks segment 1.
                var length = GetFullLength(_paths[i].Points) * progress;
                int index = -1;

                for (int x = 0; x < _paths[i].Lengths.Count; x++)
                {
                    if (length <= _paths[i].Lengths[x])
                    {
                        index = x;

                        break;
                    }

                    length -= _paths[i].Lengths[x];
                }

                // With progress above 1, or no segments, no segment is found and the method
                // returns Vector3.zero.
                if (index < 0)
                    break;

                if (_paths[i].Points.Count == 1)
                    break;

                if (_paths[i].Points.Count != _paths[i].Lengths.Count + 1)
                    break;

                var beginning = _paths[i].Points[index];
                var delta = _paths[i].Points[index + 1] - beginning;
                // Fraction of the way through the chosen segment; a zero-length segment here
                // counts as its start, and the duplicated end points from PathFinder make such
                // segments.
                var newMagnitude = _paths[i].Lengths[index] > 0f ? (float)(length / _paths[i].Lengths[index]) : 0f;
                point = beginning + delta * newMagnitude;
            }

            return point;
        }

        public void Delete(PathOwner owner)
        {
            _paths.RemoveAll(p => p.Owner == owner);
        }

        /// <summary>
        /// Sums segment lengths; an empty or single-point list gives 0.
        /// </summary>
        public static float GetFullLength(List<Vector3> path)
        {
            float length = 0f;

            for (var i = 0; i < path.Count - 1; i++)
                length += (path[i + 1] - path[i]).magnitude;

            return length;
        }

        private class PathInfo
        {
            public PathOwner Owner;

            public List<float> Lengths;

            public List<Vector3> Points;
        }
    }
}
