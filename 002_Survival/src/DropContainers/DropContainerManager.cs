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
    }
}
