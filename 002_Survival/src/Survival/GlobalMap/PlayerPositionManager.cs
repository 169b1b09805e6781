using System;
using Survival.GlobalMap.Data;
using UnityEngine;

namespace Survival.GlobalMap
{
    /// <summary>
    /// Keeps where the player is on the global map.
    /// </summary>
    public class PlayerPositionManager
    {
        public event Action<PositionType> OnPositionTypeChanged;

        public Vector3 CurrentGlobalMapPosition { get; private set; }
        public PositionType PositionType { get; private set; }

        /// <summary>
        /// The map cell under the player: world x and z, truncated to whole numbers.
        /// </summary>
        public MapPoint GetPositionAsPoint() =>
            new MapPoint((int)CurrentGlobalMapPosition.x, (int)CurrentGlobalMapPosition.z);

        public void SetPosition(Vector3 position) => CurrentGlobalMapPosition = position;

        public void SetPosition(PositionType type)
        {
            PositionType = type;
            OnPositionTypeChanged?.Invoke(type);
        }

        [Zenject.Inject] private IslandsSystem _islandsSystem;

        /// <summary>
        /// The map cell the player stands on.
        /// </summary>
        public Vector2Int PlayerPosition => GetPositionAsPoint().Position;

        /// <summary>
        /// The points the map window opens on: the player's.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MapPoint> PlayerAndAnchors => new[] { GetPositionAsPoint() };

        /// <summary>
        /// The map's point at the cell: numbered by the island nearest to it while the player stands
        /// (the sea, -1, while the player is on the move or there are no islands).
        /// </summary>
        public MapPoint GetPoint(Vector2Int cell) => new MapPoint(cell.x, cell.y)
            { Number = PositionType == PositionType.InMove ? -1 : _islandsSystem.FindByPosition(cell)?.Index.GetNumber() ?? -1 };

        /// <summary>
        /// The player goes home: back on the raft.
        /// </summary>
        public void Home() => SetPosition(PositionType.Raft);
    }
}
