namespace Survival.GlobalMap.Data
{
    /// <summary>
    /// The create-menu folders of the global map's configuration assets.
    /// </summary>
    public static class ScriptableObjectPaths
    {
        public const string ASSETS_GLOBAL_CONFIGURATIONS = "Global Configurations/";
        public const string UNITY_EDITOR_PATH = "Map/";
    }
}
