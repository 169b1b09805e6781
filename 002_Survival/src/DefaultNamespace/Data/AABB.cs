using UnityEngine;

namespace DefaultNamespace.Data
{
    /// <summary>
    /// The box a placed construction takes: Scale is its size, centred on Position.
    /// </summary>
    public struct AABB
    {
        public Vector3 Position;
        public Vector3 Scale;

        /// <summary>
        /// The box overlaps a box of the given size centred on position.
        /// </summary>
        public bool Check(Vector3 position, Vector3 size) => new Bounds(Position, Scale).Intersects(new Bounds(position, size));
    }
}
