using UnityEngine;

namespace Survival.Islands
{
    /// <summary>
    /// Finds a point on an island: a random one within its search distance of the centre, dropped onto
    /// the ground when there is ground under it.
    /// </summary>
    public class FindPointOnIsland
    {
        private readonly IslandInfo _info;

        public FindPointOnIsland(IslandInfo info)
        {
            _info = info;
        }

        public Vector3 Find()
        {
            var offset = Random.insideUnitCircle * _info.Distance;
            var point = _info.Center + new Vector3(offset.x, 0, offset.y);
            return Physics.Raycast(point + Vector3.up * 100, Vector3.down, out var hit, 200) ? hit.point : point;
        }
    }
}
