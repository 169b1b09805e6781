using UnityEngine;

namespace Location.Places.Houses
{
    /// <summary>
    /// A marked area on the ground: its centre and size.
    /// </summary>
    public class PlacemarkData
    {
        public Vector3 Position;
        public Vector3 Scale;

        /// <summary>
        /// The four ground corners of the area around its centre.
        /// </summary>
        public Vector3[] GetCorners()
        {
            var x = Scale.x / 2;
            var z = Scale.z / 2;
            return new[]
            {
                Position + new Vector3(-x, 0, -z),
                Position + new Vector3(-x, 0, z),
                Position + new Vector3(x, 0, z),
                Position + new Vector3(x, 0, -z)
            };
        }
    }
}
