using Survival.Controllers;
using Survival.Drag.PlayerBackpacks;
using Things.Models;

namespace DefaultNamespace.ProcessesExtended
{
    /// <summary>
    /// Manages the extended processes of the stations.
    /// </summary>
    public class ProcessesExtendedManager
    {
        private readonly PlayerBackpacksManager _backpacks;
        private readonly Items _items;

        /// <summary>
        /// The processes running now.
        /// </summary>
        public int Current { get; private set; }

        public void UpdateProcesses(int current)
        {
            Current = current;
        }

        /// <summary>
        /// The extended process the player holds in the backpack, or null.
        /// </summary>
        public Item GetExtendedProcessFromInventory()
        {
            return _backpacks.GetLargeBackpack().Count(ProcessesManager.EXTENDED_PROCESS) > 0 ? _items.GetOrNull(ProcessesManager.EXTENDED_PROCESS) : null;
        }
    }
}
