using System.IO;
using UnityEngine;

namespace AssetBundleLoader
{
    /// <summary>
    /// Where downloaded asset bundle files are kept and where archives are unpacked.
    /// </summary>
    public interface IDirectoryService
    {
        static IDirectoryService Instance { get; set; } = new DirectoryService();

        string AssetBundles_PathToDownload { get; }

        string AssetBundles_PathToExtract { get; }
    }

    /// <summary>
    /// The folders under the application's persistent data.
    /// </summary>
    public class DirectoryService : IDirectoryService
    {
        public string AssetBundles_PathToDownload => Path.Combine(Application.persistentDataPath, "Download");

        public string AssetBundles_PathToExtract => Path.Combine(Application.persistentDataPath, "Extract");
    }
}
