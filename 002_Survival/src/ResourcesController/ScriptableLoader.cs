using System;
using System.Collections.Generic;
using UnityEngine;

namespace ResourcesController
{
    /// <summary>
    /// The list of asset bundles the game ships, each with its size, so download progress can be
    /// shown before a bundle's own size is known.
    /// </summary>
    [CreateAssetMenu(menuName = "Data/AssetBundles/Scriptable loader", fileName = nameof(ScriptableLoader))]
    public class ScriptableLoader : ScriptableObject
    {
        [SerializeField] private List<AssetBundleData> _assetBundles = new List<AssetBundleData>();

        public List<AssetBundleData> AssetBundles => _assetBundles;

        [Serializable]
        public class AssetBundleData
        {
            public string bundleName;
            public int size;
        }
    }
}
