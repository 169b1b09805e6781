using UnityEngine;

namespace AssetBundleLoader
{
    /// <summary>
    /// The build's platform, the name of its asset bundle folder on the server.
    /// </summary>
    public class GameBuildConfig
    {
        public static GameBuildConfig Instance { get; } = new GameBuildConfig();

        public string Platform => Application.platform == RuntimePlatform.IPhonePlayer ? "iOS" : "Android";
    }
}
