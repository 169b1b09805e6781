using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.Data;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Where constructions stand on the ground plane (x and z), and free spots around them.
    /// </summary>
    public static class Availability
    {
        /// <summary>
        /// Whether constructions stand within extent of the position on x and z: exactly one (the
        /// one there) when isOne, else any.
        /// </summary>
        public static bool InBox(Vector3 position, List<NewBuildFullValue> all, float extent, bool isOne)
        {
            var count = all.Count(x => InBox(position, x.Object.transform.position, extent * 2, extent * 2));
            return isOne ? count == 1 : count > 0;
        }

        /// <summary>
        /// Whether the position lies in the width by height box centred on the centre.
        /// </summary>
        public static bool InBox(Vector3 position, Vector3 centre, float width, float height)
        {
            return Mathf.Abs(position.x - centre.x) <= width / 2 && Mathf.Abs(position.z - centre.z) <= height / 2;
        }

        /// <summary>
        /// A random spot within radius of the centre that no construction of the list covers;
        /// Vector3.zero when ten tries find none.
        /// </summary>
        public static Vector3 GetFreeWoodPosition(List<NewBuildFullValue> list, Vector3 centre, float radius)
        {
            for (var i = 0; i < 10; i++)
            {
                var shift = Random.insideUnitCircle * radius;
                var point = new Vector3(centre.x + shift.x, centre.y, centre.z + shift.y);
                if (!list.Any(x => InBox(point, x.Object.transform.position, x.Value.Scale.x, x.Value.Scale.z)))
                    return point;
            }
            return Vector3.zero;
        }
    }
}
