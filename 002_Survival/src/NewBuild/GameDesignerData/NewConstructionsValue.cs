using System;
using UnityEngine;

namespace NewBuild.GameDesignerData
{
    /// <summary>
    /// Serializable so designers can set Uid, Type and Size for each construction.
    /// </summary>
    [Serializable]
    public class NewConstructionsValue
    {
        public string Uid; // 0x10

        public NewConstructionTypes Type;

        public Vector3 Size;

        /// <summary>
        /// The grid cells a hit point is divided into, per axis.
        /// </summary>
        public float nodeSize;

        /// <summary>
        /// The piece's width (a quarter of it is the corner offset) and height.
        /// </summary>
        public float scale;
    }
}
