using System;
using UnityEngine;


namespace DefaultNamespace.Data
{
    /// <summary>
    /// Saved state of one placed construction; Position and Angle are world-space vectors.
    /// </summary>
    [Serializable]
    public partial class NewBuildValue
    {
        public int InstanceId;
        public string Uid;
        public Vector3 Position;
        public Vector3 Angle;
        public string Skin;

        //Hits
        public int Hits;
        /// <summary>
        /// Kept as a string alongside Uid; both are saved as given.
        /// </summary>
        public string Unique;
    }
}
