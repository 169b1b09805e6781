using UnityEngine;

namespace DropContainers
{
    /// <summary>
    /// The scene side of a drop container (a chest, a box, a bag left by an enemy).
    /// </summary>
    public class DropContainerComponent : MonoBehaviour
    {
        /// <summary>
        /// The container's object where this one stands, hidden until the caller shows it.
        /// </summary>
        public GameObject MakeContainer()
        {
            var container = new GameObject(name + " container");
            container.transform.position = transform.position;
            container.SetActive(false);
            return container;
        }
    }
}
