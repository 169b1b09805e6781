using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Networking;

namespace AssetBundleLoader.Old
{
    /// <summary>
    /// The versions of the bundles kept on the device, by file name (in the player's prefs); a
    /// version starting with '@' is a placeholder, not a download.
    /// </summary>
    public class LocalBundleVersions
    {
        private const string KEY = "AssetBundles.LocalVersion.";

        public static LocalBundleVersions Instance { get; } = new LocalBundleVersions();

        public class Entry
        {
            public string Version;
        }

        public List<KeyValuePair<string, Entry>> Items(string fileName)
        {
            var items = new List<KeyValuePair<string, Entry>>();
            if (PlayerPrefs.HasKey(KEY + fileName))
                items.Add(new KeyValuePair<string, Entry>(fileName, new Entry { Version = PlayerPrefs.GetString(KEY + fileName) }));
            return items;
        }
    }

    /// <summary>
    /// Downloads a file of the server's bundles to a path.
    /// </summary>
    public static class Downloading
    {
        public static string GetUrl(string fileName) => Constants.BASE_ASSET_BUNDLE_URL + fileName;

        public static IEnumerator Download(string url, string filePathTo, Action onSuccess, Action<string> onError, Func<bool> checkCanceled)
        {
            using (var request = new UnityWebRequest(url, "GET") { downloadHandler = new DownloadHandlerFile(filePathTo) })
            {
                var operation = request.SendWebRequest();
                while (!operation.isDone)
                {
                    if (checkCanceled())
                        yield break;
                    yield return null;
                }
                if (request.result == UnityWebRequest.Result.Success)
                    onSuccess?.Invoke();
                else
                    onError?.Invoke(request.error);
            }
        }
    }

    /// <summary>
    /// The device's free storage.
    /// </summary>
    public static class AndroidStorage
    {
        public static long GetFreeStorageSpaceMb() =>
            new DriveInfo(Path.GetPathRoot(Path.GetFullPath(Application.persistentDataPath))).AvailableFreeSpace / (1024 * 1024);
    }

    /// <summary>
    /// Reads the bundle list the server's script writes: a JSON array of bundles.
    /// </summary>
    public static class BundleJsonListHelper
    {
        public static BundleJsonList DeserializeFromPhp(string json) =>
            new BundleJsonList { JsonList = JsonConvert.DeserializeObject<List<BundleJson>>(json) };
    }
}
