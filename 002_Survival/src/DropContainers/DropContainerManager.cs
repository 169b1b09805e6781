using DropContainers.Models;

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
    }
}
