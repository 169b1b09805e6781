using DropContainers.Models;
using Survival.Signals;

namespace DropContainers
{
    /// <summary>
    /// Whether a box is opened for the first time; a box opened before that holds nothing more goes from
    /// the scene (removed, then destroyed).
    /// </summary>
    public static class CheckNewContainer
    {
        public static bool IsNewContainer(Container container, RemoveDropContainer remove, DestroyDropContainer destroy)
        {
            if (!container.IsAlreadyOpen)
                return true;
            if (container.GetItemsFromStorage().Count == 0)
            {
                remove.Dispatch();
                destroy.Dispatch();
            }
            return false;
        }
    }
}
