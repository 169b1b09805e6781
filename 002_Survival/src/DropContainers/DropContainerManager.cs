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
            _addItemGroup.Invoke(items);
            CurrentContainer.FillStorage(items.Items.Select((item, i) => new ItemForAdd(item.Uid, items.Quantity[i])).ToList());
            return items;
        }
    }
}
