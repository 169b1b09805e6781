using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Removes the objects given to it from the scene.
    /// </summary>
    public static class Destroyer
    {
        public static void Add(GameObject gameObject) => Object.Destroy(gameObject);
    }
}
