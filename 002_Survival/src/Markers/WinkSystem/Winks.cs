using UnityEngine;

namespace Markers.WinkSystem
{
    /// <summary>
    /// The highlight prefabs a marker fabric puts on a target (each GameObject field is one), and
    /// what a turning highlight turns about.
    /// </summary>
    public class Winks
    {
        /// <summary>
        /// A highlight cast down on its target turns about the target.
        /// </summary>
        public static Transform RayParrent(Transform wink) => wink.parent;

        /// <summary>
        /// A highlight over a mesh turns about the object that holds the mesh.
        /// </summary>
        public static Transform MeshParrent(Transform wink)
        {
            var mesh = wink.parent != null ? wink.parent.GetComponentInChildren<MeshRenderer>() : null;
            return mesh != null ? mesh.transform : wink.parent;
        }
    }
}
