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
    }
}
