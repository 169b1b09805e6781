using Acme.Gui.Controllers;
using Containers.Controllers;
using Survival.Islands.Data;
using Survival.Helpers;
using Survival.Windows;
using Things.Models;

namespace Survival.Islands
{
    /// <summary>
    /// Decides whether the player may land on an island, using the window controller, a stack
    /// container, the island requirements and items.
    /// </summary>
    public class IslandCheckConditions
    {
        private readonly WindowsController _windows;
        private readonly StackContainer _container;
        private readonly IslandRequired _required;
        private readonly Items _items;

        public bool CheckRequirements(IslandModel model)
        {
            return false;
        }

        public int GetNeedLevel(Index island)
        {
            return 0;
        }

        /// <summary>
        /// Payload for the requirement window. Need holds the specific requirement to show
        /// alongside the island's full requirement set.
        /// </summary>
        public class DataForRequirementWindow
        {
            public IslandRequiredModel Requirements;
            public IslandModel Model;
            public IslandRequiredModel.Requirement Need;
        }
    }
}
