using DefaultNamespace;
using DropContainers.Models;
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
        /// Puts a drop container of the node's uid where the node's object stands.
        /// </summary>
        public DropContainerComponent CreateContainer(GeneratedNode node)
        {
            var container = new GameObject(node.UIDObject).AddComponent<DropContainerComponent>();
            container.transform.position = node.Node.transform.position;
            return container;
        }
    }
}
