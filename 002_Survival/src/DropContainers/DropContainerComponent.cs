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

        /// <summary>
        /// What a container left by an enemy holds, and its size in cells.
        /// </summary>
        public class Settings
        {
            public System.Collections.Generic.List<Models.PartData> Items;
            public int Volume;
        }

        public Models.Container Container { get; private set; }

        /// <summary>
        /// Fills this one's container with the items, in a storage of the settings' volume.
        /// </summary>
        public void InitContainer(Settings settings)
        {
            Container = new Models.Container { Uid = name + "_" + GetInstanceID(), dropContainer = gameObject };
            Container.ItemsToDrop = new Containers.Models.Storage(Container.Uid, settings.Volume, settings.Volume);
            foreach (var item in settings.Items)
                Container.ItemsToDrop.Container.Put(item.Uid, item.Count);
        }

        public void Destroy() => Destroy(gameObject);

        /// <summary>
        /// The loot an enemy leaves on its object, once: its items in a container of as many cells.
        /// </summary>
        public void OnInit(System.Collections.Generic.List<Models.PartData> items, GameObject owner)
        {
            if (Container == null)
                InitContainer(new Settings { Items = items ?? new System.Collections.Generic.List<Models.PartData>(), Volume = items?.Count ?? 0 });
        }
    }
}
