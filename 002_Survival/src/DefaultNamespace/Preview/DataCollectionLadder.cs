using System.Collections.Generic;
using System.Linq;
using DefaultNamespace.Data;
using UnityEngine;

namespace DefaultNamespace.Preview
{
    /// <summary>
    /// The floors a ladder reaches, by their height, and the ladder helper that is building now.
    /// </summary>
    public class DataCollectionLadder
    {
        public static readonly DataCollectionLadder Instance = new DataCollectionLadder();

        /// <summary>
        /// A construction this close across (one 15-unit cell) counts as near.
        /// </summary>
        private const float Near = 15F;

        public readonly Dictionary<float, List<NewBuildValue>> FloorCollection = new Dictionary<float, List<NewBuildValue>>();

        private INewBuildHelper _buildingHandle;

        public INewBuildHelper GetBuildingHandle() => _buildingHandle;

        public void AddFloor(float height, List<NewBuildValue> buildings)
        {
            if (!FloorCollection.TryGetValue(height, out var floor))
                FloorCollection[height] = floor = new List<NewBuildValue>();
            floor.AddRange(buildings);
        }

        /// <summary>
        /// A ladder floor at the point's height stands within a cell of it.
        /// </summary>
        public bool CheckForNearDefense(Vector3 position) =>
            FloorCollection.Where(x => x.Key.Equal(position.y)).SelectMany(x => x.Value)
                .Any(x => Mathf.Abs(x.Position.x - position.x) <= Near && Mathf.Abs(x.Position.z - position.z) <= Near);
    }
}
