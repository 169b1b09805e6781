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

        /// <summary>
        /// The construction's designer data (not saved), whether it is a piece of an ordinary
        /// building, and whether it stands on foundations.
        /// </summary>
        [NonSerialized]
        public global::NewBuild.GameDesignerData.NewConstructionsValue Data;
        public bool IsSubOrdinary;
        public bool HasFoundations;
    }
}
