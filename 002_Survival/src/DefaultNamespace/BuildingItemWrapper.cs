using System.Collections.Generic;
using DefaultNamespace.Data;

namespace DefaultNamespace
{
    /// <summary>
    /// The placed building the preview stands for while it is moved: its instance id (the first entry of
    /// ItemModelData, the building's as it stands now) and its transformations (the rotation, in degrees).
    /// </summary>
    public class BuildingItemWrapper
    {
        public readonly NewBuildValue Building;
        public readonly ItemModelData ItemModelData;
        public readonly TransformationModule TransformationModule = new TransformationModule();

        public BuildingItemWrapper(NewBuildValue building)
        {
            Building = building;
            ItemModelData = new ItemModelData { Data = new[] { new ItemModelValue(building) } };
            TransformationModule.Data.Transformations[BuildingPreview.Constants.ROTATION] = building.Angle.y;
        }

        public float Rotation => (float)TransformationModule.Data.Transformations[BuildingPreview.Constants.ROTATION];
    }

    public class ItemModelData
    {
        public ItemModelValue[] Data;
    }

    public class ItemModelValue
    {
        private readonly NewBuildValue _building;

        public ItemModelValue(NewBuildValue building) => _building = building;

        public int Value => _building.InstanceId;
    }

    public class TransformationModule
    {
        public readonly TransformationData Data = new TransformationData();
    }

    public class TransformationData
    {
        public readonly Dictionary<string, object> Transformations = new Dictionary<string, object>();
    }

    public static class BuildingPreview
    {
        public static class Constants
        {
            public const string ROTATION = "Rotation";
        }
    }
}
