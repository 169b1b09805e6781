using System;
using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.Survival.Islands;
using Survival.Ai.Enemy.Models;
using Survival.GlobalMap.MapView;
using Survival.Islands;
using Survival.Islands.Data;
using UnityEngine;
using Zenject;

namespace Survival.GlobalMap.Data
{
    /// <summary>
    /// Keeps the islands of the global map and their managers.
    /// </summary>
    public class IslandsSystem : ScriptableObject, IControlWindow
    {
        /// <summary>
        /// The map's islands: each one's index, region, anchor and type.
        /// </summary>
        [SerializeField] private List<ModelIsland> _islands = new List<ModelIsland>();

        /// <summary>
        /// The enemies that may be set on an island.
        /// </summary>
        [SerializeField] private List<string> _enemies = new List<string>();

        /// <summary>
        /// Raised with the islands whose enemies are switched off, when the islands to show change and
        /// when an island is to be made.
        /// </summary>
        public event Action<List<IslandManager>> DisableEnemiesChanged;
        public event Action UpdateMarkers;
        public event Action<Index> CreateIslands;

        /// <summary>
        /// The managers of the islands made, in the order they were made.
        /// </summary>
        public List<IslandManager> Managers { get; } = new List<IslandManager>();

        [Inject] public PlayerPositionManager PlayerManager { get; private set; }

        public IReadOnlyList<ModelIsland> Islands => _islands;

        public ModelIsland GetIsland(Index index) => _islands.FirstOrDefault(i => i.Island == index);

        /// <summary>
        /// The islands of the centre island's region (the centre among them).
        /// </summary>
        public IEnumerable<Index> GetCoveredIndexes(Index center)
        {
            var island = GetIsland(center);
            if (island == null)
                return new[] { center };
            return _islands.Where(i => i.Region == island.Region).Select(i => i.Island);
        }

        /// <summary>
        /// The numbers of the islands reached from the anchor.
        /// </summary>
        public IEnumerable<string> GetIslandsForAnchor(int anchor) =>
            _islands.Where(i => i.Anchor == anchor).Select(i => i.Island.GetNumber().ToString());

        /// <summary>
        /// Count enemies of the map's kinds (at most max), of the island's archipelago level.
        /// </summary>
        public List<EnemyIndex> CreateEnemies(Index index, int count, int max)
        {
            var result = new List<EnemyIndex>();
            if (_enemies.Count == 0)
                return result;
            for (var i = 0; i < Mathf.Min(count, max); i++)
                result.Add(new EnemyIndex { Uid = _enemies[UnityEngine.Random.Range(0, _enemies.Count)], Level = Mathf.Max(0, index.Archipelago) });
            return result;
        }

        /// <summary>
        /// How many enemies the island can hold: those made for it, more on farther archipelagos.
        /// </summary>
        public int CreateCountEnemiesMax(Index index, int count) => count + Mathf.Max(0, index.Archipelago);

        /// <summary>
        /// The island's weather and trash effects: kept on the island's object.
        /// </summary>
        public IslandAtmosphere CreateAtmosphereCreator(GameObject island, List<TrashForIsland> trash)
        {
            var atmosphere = island.GetOrAddComponent<IslandAtmosphere>();
            atmosphere.Trash = trash;
            return atmosphere;
        }

        /// <summary>
        /// Finds points on the island within its bounds.
        /// </summary>
        public FindPointOnIsland CreateFindPointOnIsland(IslandInfo info) => new FindPointOnIsland(info);

        public void RaiseCreateIslands(Index index) => CreateIslands?.Invoke(index);

        public void RaiseUpdateMarkers() => UpdateMarkers?.Invoke();

        public void RaiseDisableEnemiesChanged(List<IslandManager> islands) => DisableEnemiesChanged?.Invoke(islands);

        /// <summary>
        /// The model of the island made nearest to the map cell (world x and z); none while no island is made.
        /// </summary>
        public IslandModel FindByPosition(Vector2Int cell) => Managers.Select(m => m.GetModel())
            .OrderBy(m => (new Vector2(m.Position.x, m.Position.z) - cell).sqrMagnitude).FirstOrDefault();

        /// <summary>
        /// The island a voyage is being planned to (the island window's; one not on the map gets a
        /// model of its own), and the energy speeding the voyage up costs.
        /// </summary>
        public ModelIsland Using { get; private set; }
        private int _accCost;

        public void Use(Index index, int accCost)
        {
            Using = GetIsland(index) ?? new ModelIsland { Island = index };
            _accCost = accCost;
        }

        public int GetAccCost() => _accCost;
    }
}
