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

        /// <summary>
        /// The prefab of the bag a dead player leaves, in the resources.
        /// </summary>
        public const string DROP_KEY = "Drops/DropFromPlayer";

        public int Id { get; private set; }
        public string Uid { get; private set; }

        public void InitializeId(int id) => Id = id;

        public void SetUid(string uid) => Uid = uid;
    }
}
