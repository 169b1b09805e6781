using Acme.Gui.Controllers;
using Containers.Controllers;
using Survival.Islands.Data;
using Survival.Helpers;
using Survival.Windows;
using Things.Models;
using System.Linq;
using Survival.Controllers;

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
            return _required.Get(island).NeedPlayerLevel;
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

        private readonly Survival.GlobalMap.Data.IslandsSystem _islandsSystem;
        private readonly PlayerManager _playerManager;

        /// <summary>
        /// The map holds the island as open.
        /// </summary>
        public bool Opened(Index island) => _islandsSystem.GetIsland(island)?.Open == true;

        /// <summary>
        /// The island is not coming soon: it opens once it is passed to, and shows what it gives.
        /// </summary>
        public bool SeeAfterPass(Index island) => !_required.Get(island).IsSoon;

        /// <summary>
        /// The island lies further than the player has come: it needs a higher level.
        /// </summary>
        public bool TimeFurthest(Index island) => GetNeedLevel(island) > _playerManager.Level;

        /// <summary>
        /// The most the island gives: its possible trophies and its prize.
        /// </summary>
        public System.Collections.Generic.List<Item> GetMaximumTrophies(Index island)
        {
            var required = _required.Get(island);
            var result = required.PossibleTrophies.ToList();
            if (!string.IsNullOrEmpty(required.Prize))
                result.Add(_items.GetItemForId(required.Prize));
            return result;
        }
    }
}
