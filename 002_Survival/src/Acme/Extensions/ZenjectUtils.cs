namespace Acme.Extensions
{
    /// <summary>
    /// Ids of the game's Zenject bindings.
    /// </summary>
    public static class ZenjectUtils
    {
        /// <summary>The id of the scene name that panel loading looks up.</summary>
        public const string SceneName = "SceneName";
    }
}
