using System.Linq;
using UnityEngine;

namespace DefaultNamespace.Data
{
    public partial class NewBuildValue
    {
        /// <summary>
        /// The construction's NewConstructionTypes, kept as its number.
        /// </summary>
        public int Type;

        /// <summary>
        /// The size of the box the piece takes, centred on Position.
        /// </summary>
        public Vector3 Scale;

        public Vector3 VectorPosition => Position;

        /// <summary>
        /// The scene object the construction stands as (its key in NewCache), or null when it isn't placed.
        /// </summary>
        public GameObject GameObject => NewCache.AllNewBuilds.FirstOrDefault(x => x.Value == this).Key;

        public AABB AABB1 => new AABB { Position = Position, Scale = Scale };

        public string ToPrint() => $"{Uid} type {Type} at {Position} size {Scale}";

        /// <summary>
        /// Whether the placed construction may be moved (none forbidden for replace).
        /// </summary>
        [System.NonSerialized] public bool CanBeRelocated;
    }
}
