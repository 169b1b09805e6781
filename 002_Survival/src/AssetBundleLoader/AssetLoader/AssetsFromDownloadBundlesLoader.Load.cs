/*
 * Unpacks an archive stored under the bundle name in the persistent data folder into that same
 * folder, then deletes the archive file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using AssetBundleLoader.ArchiveManager;
using UnityEngine;
using UnityEngine.Networking;
using Object = UnityEngine.Object;

namespace AssetBundleLoader.AssetLoader
{
    public partial class AssetsFromDownloadBundlesLoader : MonoBehaviour, IAssetLoader 
    {
        public IEnumerator LoadAssetBundle(string bundleName, List<string> assetNames)
        {
            var bundlePath = Application.persistentDataPath + $"/{bundleName}";
            Debug.Log($"Loading {bundleName} from {Application.persistentDataPath}");
            
            var etractorManager = new AwaitStreamArchiveManager();

            // Yielding the nested enumerator runs Extract to its end before the file is deleted;
            // no callback is passed, so errors only reach the log.
            yield return etractorManager.Extract(bundlePath, Application.persistentDataPath);
            
            // The archive is deleted whether or not extraction succeeded.
            FileInfo fileInfo =  new FileInfo(bundlePath);
            if (fileInfo.Exists)
            {
                // C# delete
                fileInfo.Delete();
            }
            
            yield return null;
        }
    }
}
