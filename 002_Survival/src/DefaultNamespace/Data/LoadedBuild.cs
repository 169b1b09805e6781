using System.Collections.Generic;
using System.Linq;
using NewBuild.GameDesignerData;
using UnityEngine;

namespace DefaultNamespace.Data
{
    /// <summary>
    /// The buildings found around a point: their centre and where each stands.
    /// </summary>
    public class LoadedBuild
    {
        public readonly Vector3 CenterPosition;
        public readonly List<Model> Models;

        public LoadedBuild(List<NewBuildFullValue> buildings)
        {
            Models = buildings.Select(building => new Model
            {
                ModelType = building.Type is NewConstructionTypes.Floor or NewConstructionTypes.Foundation ? NewBuildModelType.Ground : NewBuildModelType.Small,
                Position = building.Object.transform.position.ToVector2()
            }).ToList();
            CenterPosition = buildings.Aggregate(Vector3.zero, (sum, building) => sum + building.Object.transform.position) / buildings.Count;
        }

        public class Model
        {
            public NewBuildModelType ModelType;
            public Vector2 Position;
        }
    }

    /// <summary>
    /// A building a player may stand on: on the ground, or a small one.
    /// </summary>
    public enum NewBuildModelType
    {
        Small,
        Ground
    }

    /// <summary>
    /// Which trees may stand in a place that is loaded.
    /// </summary>
    public enum TreeType
    {
        Any
    }
}
