/*
 * Serializable records for asset bundles and their JSON forms. BundleData keeps a bundle's name,
 * version, host, size and dependency names. Once ComposeDestLocalPath sets LocalPath, it writes
 * and reads a record at LocalPath plus ".json" through a BundleJson and Unity's JsonUtility, opens
 * the bundle file in a coroutine, keeps the names of its assets and deletes other files that share
 * its name. The static Database and Bundles fields are shared by every instance. The list classes
 * wrap a list in an object field, the shape JsonUtility reads, since it takes no bare top-level
 * list.
 */
using System;
using System.Collections.Generic;

namespace AssetBundleLoader.Old
{
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002E3")]
    public class BundleData
    {
        /// <summary>
        /// Used as the file name under the folder, as the key GetChildBundle matches exactly, and
        /// as the prefix CleanDublicatesInBundleStorage deletes by.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x4000DEF")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public string Name;
        [Il2CppDummyDll.Token(Token = "0x4000DF0")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public int Version;

        /// <summary>
        /// The splash download's bundle: where it is served, its size in megabytes, the bundles it
        /// needs, the file it is kept in and the assets it holds.
        /// </summary>
        public string Host;
        public int Size;
        public List<string> Dependencies = new List<string>();
        public bool UseRemote;
        /// <summary>
        /// Null until ComposeDestLocalPath or a direct assignment sets it; every storage method
        /// builds its paths from it.
        /// </summary>
        public string LocalPath;
        public BundleAssets PreloadAssets = new BundleAssets();

        /// <summary>
        /// Not serialized; LoadLocalStorage sets it and Unload clears it.
        /// </summary>
        [NonSerialized] private UnityEngine.AssetBundle _bundle;

        /// <summary>
        /// The game's database bundle, and every bundle kept on the device.
        /// </summary>
        public static BundleData Database;
        /// <summary>
        /// The reference is fixed but the contents are not; GetChildBundle reads this shared list.
        /// </summary>
        public static readonly List<BundleData> Bundles = new List<BundleData>();
        /// <summary>
        /// Rebuilt on each read as persistentDataPath combined with "AssetBundles".
        /// </summary>
        public static string DestLocalData => System.IO.Path.Combine(UnityEngine.Application.persistentDataPath, "AssetBundles");
        public static bool EnableLogs;
        public static bool CleanDublicates;

        public BundleData()
        {
        }

        /// <summary>
        /// Leaves LocalPath null and Dependencies empty.
        /// </summary>
        public BundleData(string name, string host, int size, int version)
        {
            Name = name;
            Host = host;
            Size = size;
            Version = version;
        }

        /// <summary>
        /// Host goes out as Path, and each dependency becomes a BundleJson with only Name set.
        /// LocalPath, UseRemote and PreloadAssets are not carried, and Loading stays false.
        /// </summary>
        public BundleJson GetJson() => new BundleJson
        {
            Name = Name, Version = Version, Size = Size, Path = Host,
            Dependencies = Dependencies.ConvertAll(x => new BundleJson { Name = x })
        };

        /// <summary>
        /// Example: folder "bundles" and Name "ui" give "bundles/ui" on a system using '/', and the
        /// record goes to "bundles/ui.json".
        /// </summary>
        public void ComposeDestLocalPath(string folder) => LocalPath = System.IO.Path.Combine(folder, Name);

        /// <summary>
        /// Searches the static list, not this bundle's Dependencies, and returns the first exact
        /// name match, or null if there is none.
        /// </summary>
        public BundleData GetChildBundle(string name) => Bundles.Find(x => x.Name == name);

        /// <summary>
        /// Opens the bundle's file kept on the device.
        /// </summary>
        public System.Collections.IEnumerator LoadLocalStorage(BundleType type, string platform)
        {
            var request = UnityEngine.AssetBundle.LoadFromFileAsync(LocalPath);
            // The coroutine resumes only after the load request completes.
            yield return request;
            // When the file can't be opened, assetBundle is null, so _bundle stays null and
            // CashBundleAssets then does nothing.
            _bundle = request.assetBundle;
        }

        /// <summary>
        /// Reads the bundle's record kept beside its file (version, size, dependencies).
        /// </summary>
        public System.Collections.IEnumerator InitFromLocalStorage()
        {
            // Without a record file, the current fields stay as they are.
            if (System.IO.File.Exists(LocalPath + ".json"))
            {
                var json = UnityEngine.JsonUtility.FromJson<BundleJson>(System.IO.File.ReadAllText(LocalPath + ".json"));
                Version = json.Version;
                Size = json.Size;
                Dependencies = json.Dependencies.ConvertAll(x => x.Name);
            }
            // All the work above runs on the first step; the method is a coroutine only in shape.
            yield break;
        }

        public void SaveLocalStorage()
        {
            // WriteAllText needs the folder to exist; creating a folder that already exists does
            // nothing.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(LocalPath));
            System.IO.File.WriteAllText(LocalPath + ".json", GetJson().GetJson());
        }

        /// <summary>
        /// Keeps the names of the assets the opened bundle holds.
        /// </summary>
        public void CashBundleAssets()
        {
            // Replaces the list rather than adding to it.
            if (_bundle != null)
                PreloadAssets.list = new List<BundleAsset>(Array.ConvertAll(_bundle.GetAllAssetNames(), x => new BundleAsset { name = x }));
        }

        /// <summary>
        /// Deletes the other files kept under this bundle's name (older copies), keeping its file and record.
        /// </summary>
        public void CleanDublicatesInBundleStorage()
        {
            // Example: Name "ui" matches "ui", "ui.json", "ui_old" and also "uikit"; every match
            // except LocalPath and its record is deleted.
            foreach (var file in System.IO.Directory.GetFiles(System.IO.Path.GetDirectoryName(LocalPath), Name + "*"))
                if (file != LocalPath && file != LocalPath + ".json")
                    System.IO.File.Delete(file);
        }

        public void Unload()
        {
            // Passing false frees the bundle but keeps any assets already loaded from it.
            _bundle?.Unload(false);
            _bundle = null;
        }

        /// <summary>
        /// Gives one line per bundle. With full set, a bundle prints as "ui v3 12mb" followed by
        /// its LocalPath, and an empty list gives an empty string.
        /// </summary>
        public static string Dump(List<BundleData> bundles, bool full) =>
            string.Join("\n", bundles.ConvertAll(x => x.Name + (full ? " v" + x.Version + " " + x.Size + "mb " + x.LocalPath : "")));
    }

    /// <summary>
    /// The game's database bundle.
    /// </summary>
    public class DatabaseAssetBundleData : BundleData
    {
    }

    [System.Serializable]
    public class BundleAssets
    {
        public List<BundleAsset> list = new List<BundleAsset>();

        /// <summary>
        /// A property, so JsonUtility does not write it; only the list field is kept.
        /// </summary>
        public int size => list.Count;
    }

    [System.Serializable]
    public class BundleAsset
    {
        public string name;
    }

    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002E4")]
    public class BundleDataList
    {
        [Il2CppDummyDll.Token(Token = "0x4000DF1")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public List<BundleData> List;
    }

    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002E5")]
    public class BundleJson
    {
        [Il2CppDummyDll.Token(Token = "0x4000DF2")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public string Name;
        [Il2CppDummyDll.Token(Token = "0x4000DF3")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public int Version;
        [Il2CppDummyDll.Token(Token = "0x4000DF4")][Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
        public int Size;

        /// <summary>
        /// Where the bundle is served, whether it loads at start, and the bundles it needs.
        /// </summary>
        public string Path;
        public bool Loading;
        public List<BundleJson> Dependencies = new List<BundleJson>();

        public string Filename => Name;

        public string GetJson() => UnityEngine.JsonUtility.ToJson(this);
    }

    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002E6")]
    public class BundleJsonList : IEnumerable<BundleJson>
    {
        /// <summary>
        /// When this is null, the members below read it through Entries, which first stores a new
        /// empty list, so Count gives 0 rather than an exception.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x4000DF5")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public List<BundleJson> JsonList;

        /// <summary>
        /// The list read as its entries.
        /// </summary>
        private List<BundleJson> Entries => JsonList ??= new List<BundleJson>();

        public int Count => Entries.Count;

        public BundleJson this[int index] => Entries[index];

        public void Clear() => Entries.Clear();

        public void AddRange(IEnumerable<BundleJson> bundles) => Entries.AddRange(bundles);

        public IEnumerator<BundleJson> GetEnumerator() => Entries.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002EC")]
    public class DownloadedBundleJson
    {
        [Il2CppDummyDll.Token(Token = "0x4000E0A")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public string Name;
        [Il2CppDummyDll.Token(Token = "0x4000E0B")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public int Version;
    }

    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002EB")]
    public class DownloadedBundleJsonList
    {
        [Il2CppDummyDll.Token(Token = "0x4000E09")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public List<DownloadedBundleJson> List;
    }

    /// <summary>
    /// All four values are ints; State is a plain number, not one of the state enums.
    /// </summary>
    [System.Serializable]
    [Il2CppDummyDll.Token(Token = "0x20002F1")]
    public class StateListenerJson
    {
        [Il2CppDummyDll.Token(Token = "0x4000E42")][Il2CppDummyDll.FieldOffset(Offset = "0x10")]
        public int State;
        [Il2CppDummyDll.Token(Token = "0x4000E43")][Il2CppDummyDll.FieldOffset(Offset = "0x14")]
        public int BytesTotal;
        [Il2CppDummyDll.Token(Token = "0x4000E44")][Il2CppDummyDll.FieldOffset(Offset = "0x18")]
        public int BytesDownload;
        [Il2CppDummyDll.Token(Token = "0x4000E45")][Il2CppDummyDll.FieldOffset(Offset = "0x1C")]
        public int ErrorCode;
    }
}
