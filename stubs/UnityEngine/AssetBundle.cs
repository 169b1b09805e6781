// Stand-in for Unity's AssetBundle, AssetBundleManifest, their load requests, WWW and WWWForm (Unity engine).
// A bundle file's contents can't be read here: a bundle opens when its file exists, and its assets are blank
// placeholders (Placeholders) of the asked type, as for a missing prefab; a manifest lists no bundles. WWW
// fetches like UnityWebRequest: a file:// address reads the local file, anything else fails as offline.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        static readonly List<AssetBundle> Loaded = new List<AssetBundle>();
        readonly Dictionary<(string, Type), Object> _assets = new Dictionary<(string, Type), Object>();

        internal static AssetBundle Open(string name)
        {
            var bundle = new AssetBundle { name = name };
            Loaded.Add(bundle);
            return bundle;
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            return Open(Path.GetFileName(path));
        }
        /// <summary>
        /// The bundle is opened before this returns, and the request is already done because
        /// AsyncOperation starts with isDone true, whereas Unity opens the bundle over later
        /// frames.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) { return new AssetBundleCreateRequest { assetBundle = LoadFromFile(path) }; }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
        public Object LoadAsset(string name, Type type)
        {
            if (_assets.TryGetValue((name, type), out var asset)) return asset;
            asset = name == "AssetBundleManifest" && type.IsAssignableFrom(typeof(AssetBundleManifest))
                ? new AssetBundleManifest { name = name }
                : Placeholders.Asset(type == typeof(Object) ? typeof(GameObject) : type, name);
            _assets[(name, type)] = asset;
            return asset;
        }
        /// <summary>
        /// Lists only the names asked for so far, once for each type they were loaded as, whereas
        /// Unity lists every asset in the bundle.
        /// </summary>
        public string[] GetAllAssetNames() { return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(_assets.Keys, k => k.Item1)); }
        public AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object { return new AssetBundleRequest { asset = LoadAsset<T>(name) }; }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var a in _assets.Values) Destroy(a);
            _assets.Clear();
            Loaded.Remove(this);
            Destroy(this);
        }
        public static void UnloadAllAssetBundles(bool unloadAllObjects)
        {
            foreach (var b in Loaded.ToArray()) b.Unload(unloadAllObjects);
        }
    }

    public class AssetBundleManifest : Object
    {
        public string[] GetAllAssetBundles() { return new string[0]; }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> _fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) { _fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
    }

    public class WWW : IDisposable
    {
        readonly Networking.UnityWebRequest _request;
        public WWW(string url)
        {
            _request = Networking.UnityWebRequest.Get(url);
            _request.SendWebRequest();
        }
        public bool isDone { get { return _request.isDone; } }
        public string error { get { return _request.error; } }
        public void Dispose() { _request.Dispose(); }
    }
}
