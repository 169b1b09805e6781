using System;

namespace Save
{
    /// <summary>
    /// Which sprite atlas each interface part uses, saved at the first start.
    /// </summary>
    [Serializable]
    public class UsingAtlases
    {
        public const string KEY = "using.atlases";

        public string CraftMachineAtlas;
        public string CreateMaterialAtlas;
        public string UpgradeMaterialAtlas;
        public string AnchorAtlas;
        public string EnergyBarAtlas;
        public string UnityAtlas;
        public string JetpackAtlas;
    }

    /// <summary>
    /// The interface's sprite atlases by name.
    /// </summary>
    public static class SprAtlases
    {
        public const string CraftMachine = "CraftMachine";
        public const string CreateMaterial = "CreateMaterial";
        public const string UpgradeMaterial = "UpgradeMaterial";
        public const string Anchor = "Anchor";
        public const string EnergyBar = "EnergyBar";
        public const string Unite = "Unite";
        public const string Jetpack = "Jetpack";
    }
}
