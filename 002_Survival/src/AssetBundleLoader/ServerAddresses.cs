using System;
using System.IO;
using UnityEngine;

namespace AssetBundleLoader
{
    /// <summary>
    /// The content server's address, ending with '/': a setting, pointed by default at a folder of
    /// this machine (a file:// address under the streaming assets).
    /// </summary>
    public static class ServerAddresses
    {
        public static string GoToServer { get; set; } =
            new Uri(Path.Combine(Application.streamingAssetsPath, "Server") + "/").AbsoluteUri;
    }
}
