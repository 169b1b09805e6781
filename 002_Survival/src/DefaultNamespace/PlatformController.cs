using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The raft's platform: its blocks' positions, how many it has and the transform they stand in.
    /// </summary>
    public static class PlatformController
    {
        public static Vector3[] Platform = new Vector3[0];
        public static int Size;
        public static Transform CoordinateSystem;
    }
}
