using System;
using System.Linq.Expressions;
using UnityEngine;
using BrisaFen.Editor.Prefabs.Extensions;
using Object = UnityEngine.Object;

namespace BrisaFen.Editor.Prefabs
{
    [DisallowMultipleComponent]
    [ExecuteInEditMode]
    public sealed class NestedPrefab : MonoBehaviour, INestedPrefab
    {
        private GameObject _cachedGameObject;
        private Transform _cachedTransform;
        private Prefab _cachedPrefab;
            
        private GameObject _cachedRoot;

        public Prefab Prefab
        {
            get
            {
                if (_cachedPrefab == null)
                {
                    TryGetComponent(out _cachedPrefab);
                }
                
                return _cachedPrefab;
            }
        }
        public GameObject Asset
        {
            get
            {
#if UNITY_EDITOR
                var assetPath = UnityEditor.AssetDatabase.GUIDToAssetPath(AssetGuid);
                var asset = UnityEditor.AssetDatabase.LoadAssetAtPath<GameObject>(assetPath);
                return asset;
#else
                return Prefab.Asset;
#endif
            }
        }
        public string AssetGuid
        {
            get
            {
                return Prefab.AssetGuid;
            }
        }
        public GameObject CachedGameObject =>
            (_cachedGameObject == null)
                ? _cachedGameObject = gameObject
                : _cachedGameObject;
        public Transform CachedTransform =>
            (_cachedTransform == null)
                ? _cachedTransform = transform
                : _cachedTransform;
        public ReferenceCollection ReferenceCollection =>
            (Prefab != null)
                ? Prefab.ReferenceCollection
                : ReferenceCollection.None;

        private void OnEnable()
        {
            var prefabCount = gameObject.CountPrefabInstances();

            if (prefabCount == 0)
            {
                Debug.LogError($"{name} must contain a Prefab component!");
                DestroyImmediate(this, true);
            }
            
            if (prefabCount > 1)
            {
                Debug.LogError($"{name} must contain only one Prefab component!");
                DestroyImmediate(this, true);
            }
        }
    }
}
