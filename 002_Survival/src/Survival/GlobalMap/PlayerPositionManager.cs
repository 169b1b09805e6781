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
    }
}
