/*
 * Keeps a static registry of loaded asset bundles keyed by name and fetches assets from it in two
 * ways: at once with Get, or across frames with Load, which runs a coroutine and hands the asset
 * to a callback. Both log a warning and give nothing when the name is absent or its bundle has
 * been destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace AssetBundleLoader
{
    public class BundlesManager
    {
        public static Dictionary<string, AssetBundle> Bundles = new Dictionary<string, AssetBundle>();

        private static void OnUnloadLevel()
        {
            foreach (var bundle in Bundles.Values)
            {
                // Unload(false) frees the bundle's data but leaves assets already loaded from it
                // alive.
                if (bundle != null) bundle.Unload(false);
            }

            Bundles.Clear();
        }

        public static GameObject GetGameObject(string bundleName, string objectName)
        {
            var bundle = Get<GameObject>(bundleName, objectName);
            return bundle;
        }

        public static T Get<T>(string bundleName, string objectName) where T : UnityEngine.Object
        {
            if (!Bundles.ContainsKey(bundleName))
            {
                Debug.LogWarning($"BundlesManager :: No bundle named {bundleName} (objectName = {objectName})");
                return null;
            }

            var bundle = Bundles[bundleName];

            // Unity's == reports a destroyed bundle as null, so a key can be present while its
            // bundle is gone.
            if (bundle == null)
            {
                Debug.LogWarning($"BundlesManager :: No bundle named {bundleName} (bundleName = {bundleName})");
                return null;
            }

            var asset = bundle.LoadAsset<T>(objectName);
            return asset;
        }

        public static void Load<T>(string bundleName, string objectName, Action<T> onLoad) where T : UnityEngine.Object
        {
            if (!Bundles.ContainsKey(bundleName))
            {
                Debug.LogWarning($"BundlesManager :: No bundle named {bundleName} (objectName = {objectName})");
                return;
            }

            var bundle = Bundles[bundleName];

            if (bundle == null)
            {
                Debug.LogWarning($"BundlesManager :: No bundle named {bundleName} (bundleName = {bundleName})");
                return;
            }

            CoroutineRunner.Start(Load(bundle, objectName, onLoad));
        }

        private static IEnumerator Load<T>(AssetBundle bundle, string objectName,
            Action<T> onLoad) where T : UnityEngine.Object
        {
            var request = bundle.LoadAssetAsync<T>(objectName);

            // Polls once a frame until the asynchronous load finishes.
            while (!request.isDone)
            {
                yield return 0;
            }

            // The callback may be null, and if no asset of that name and type exists it receives
            // null.
            onLoad?.Invoke((T) request.asset);
        }

        public static void ClearBundleFromCache(string bundleName)
        {
        }

        public static bool UnloadBundle(string bundleName, bool cond)
        {
   
            return true;
        }
    }
}
