using System.Linq;
using DefaultNamespace;
using DropContainers.Models;
using Survival.Controllers;
using Survival.Signals;
using UnityEngine;

namespace DropContainers
{
    /// <summary>
    /// Keeps the drop container the player is opening and whether its opening was confirmed.
    /// </summary>
    public class DropContainerManager
    {
        public Container CurrentContainer { get; set; }

        public bool IsConfirmed { get; set; }

        /// <summary>
        /// The drop containers placed in the scene, by uid.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, Container> Containers { get; } = new System.Collections.Generic.Dictionary<string, Container>();

        /// <summary>
        /// Puts a drop container of the node's uid where the node's object stands.
        /// </summary>
        public DropContainerComponent CreateContainer(GeneratedNode node)
        {
            var container = new GameObject(node.UIDObject).AddComponent<DropContainerComponent>();
            container.transform.position = node.Node.transform.position;
            return container;
        }

        private readonly AddItemGroup _addItemGroup;

        /// <summary>
        /// Gives the player everything the current container holds; what doesn't fit stays in the
        /// container and comes back.
        /// </summary>
        public ItemsForAdd TakeAll()
        {
            var items = CurrentContainer.GetItemsFromStorage();
            if (IsMassively)
                items.Quantity = items.Quantity.Select(count => count * 2).ToList();
            IsMassively = false;
            _addItemGroup.Invoke(items);
            CurrentContainer.FillStorage(items.Items.Select((item, i) => new ItemForAdd(item.Uid, items.Quantity[i])).ToList());
            if (CurrentContainer.ItemsToDrop.Cells.All(cell => cell.IsEmpty()))
                CurrentContainer.OnClose?.Invoke(CurrentContainer.dropContainer, CurrentContainer);
            return items;
        }

        private readonly PlayerManager _playerManager;

        /// <summary>
        /// Lays a drop container of the model at the position (on the surface named), filled from the model's
        /// drop table for the player's level; onOpen and onClose run as the player opens and empties it.
        /// The drop point it stands for is kept in the container's cache.
        /// </summary>
        public DropContainerComponent Create(Vector3 position, string surface, DropContainerModel model,
            System.Action<GameObject, Container> onOpen, System.Action<GameObject, Container> onClose, string point)
        {
            var component = new GameObject(model.Uid).AddComponent<DropContainerComponent>();
            component.transform.position = position;
            var container = new Container
            {
                Uid = model.Uid + "_" + component.GetInstanceID(),
                Name = model.Name,
                Icon = model.Icon,
                TypeDropContainers = model.TypeDropContainer,
                IsOpenAnimation = model.IsAnimation,
                IsInLocation = true,
                Cache = new Container.ContainerCache { DropGeneratorPoint = point, Surface = surface },
                OnOpen = onOpen,
                OnClose = onClose,
                dropContainer = component.gameObject
            };
            container.FillStorage(model.Content.GetEntries(_playerManager?.GetPlayerJson()?.Level ?? 1));
            Containers[container.Uid] = container;
            return component;
        }

        private readonly Containers.Controllers.ContainersFactory _containersFactory;

        /// <summary>
        /// Writes the containers, the drop containers' with them.
        /// </summary>
        public void Save() => _containersFactory.Saver.SaveFull();

        /// <summary>
        /// The uid of the container the player is opening, the containers by uid (the current one among
        /// them), and whether its opening is won at once (broken open) rather than played.
        /// </summary>
        public string CurrentId => CurrentContainer?.Uid;

        public Container this[string uid] => CurrentContainer?.Uid == uid ? CurrentContainer : Containers.TryGetValue(uid ?? "", out var container) ? container : null;

        public bool IsForceWin { get; set; }

        /// <summary>
        /// Lays a drop container of size cells at the position, holding the items (each with its count);
        /// its id is the next one, counted from 1.
        /// </summary>
        public DropContainerComponent Add(int size, Vector3 position, Quaternion rotation, ItemsForAdd items)
        {
            var component = new GameObject(DropContainerComponent.DROP_KEY).AddComponent<DropContainerComponent>();
            component.transform.position = position;
            component.transform.rotation = rotation;
            component.InitializeId(Containers.Values.Select(c => c.dropContainer?.GetComponent<DropContainerComponent>()?.Id ?? 0).DefaultIfEmpty().Max() + 1);
            component.InitContainer(new DropContainerComponent.Settings { Items = items.Value.Select(item => new PartData { Uid = item.Uid, Count = item.Count }).ToList(), Volume = size });
            Containers[component.Container.Uid] = component.Container;
            return component;
        }

        /// <summary>
        /// The drop container of the id, and the scene object of the container of the uid.
        /// </summary>
        public DropContainerComponent Get(int id) => Containers.Values.Select(c => c.dropContainer?.GetComponent<DropContainerComponent>()).FirstOrDefault(c => c != null && c.Id == id);

        public GameObject Get(string uid) => this[uid]?.dropContainer;

        /// <summary>
        /// Takes the drop container of the id out of the scene.
        /// </summary>
        public void Purge(int id)
        {
            var component = Get(id);
            if (component == null)
                return;
            Containers.Remove(component.Container.Uid);
            component.Destroy();
        }

        /// <summary>
        /// The drop container of a drop moved: it stands where the drop now stands.
        /// </summary>
        public void ChangeDropPosition(Transform drop)
        {
            var component = Get(drop.GetComponent<DropContainerComponent>().Id);
            if (component != null)
                component.transform.position = drop.position;
        }

        /// <summary>
        /// The next take-all gives everything twice (after a watched ad).
        /// </summary>
        public bool IsMassively { get; set; }
    }
}
