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
    }
}
