using DropContainers.Models;
using Survival.Controllers;

namespace DropContainers
{
    public static class DropContainerHelper
    {
        /// <summary>
        /// What opening the container gives: its items, as one group.
        /// </summary>
        public static ItemsForAdd CreateResult(Container container) => container.GetItemsFromStorage();
    }
}
