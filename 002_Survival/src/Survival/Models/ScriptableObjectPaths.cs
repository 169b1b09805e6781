namespace Survival.Models
{
    /// <summary>
    /// Menu path parts for the editor's "create asset" menu of configuration assets.
    /// </summary>
    public static class ScriptableObjectPaths
    {
        public const string ASSETS_GLOBAL_CONFIGURATIONS = "Global Configurations/";
        public const string UNITY_EDITOR_PATH = "Editor/";
    }
}
