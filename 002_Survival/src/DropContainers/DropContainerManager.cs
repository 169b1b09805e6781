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
    }
}
