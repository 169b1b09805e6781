using UnityEngine;

namespace Acme.Utils
{
    /// <summary>
    /// Roots of the scene found (or made) by name, and moving objects under a root.
    /// </summary>
    public static class TransformUtils
    {
        public static Transform FindRoot(string name)
        {
            var root = GameObject.Find(name);
            return (root != null ? root : new GameObject(name)).transform;
        }

        /// <summary>
        /// Puts the component's object under the root, keeping where it stands.
        /// </summary>
        public static void ChangeTransform(this Transform root, Component component)
        {
            component.transform.SetParent(root, true);
        }
    }
}
