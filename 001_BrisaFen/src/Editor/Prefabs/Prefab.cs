#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using BrisaFen.Editor.Prefabs.Extensions;
using Object = UnityEngine.Object;

namespace BrisaFen.Editor.Prefabs
{
    [DisallowMultipleComponent]
    [ExecuteInEditMode]
    public sealed class Prefab : MonoBehaviour, IPrefab
    {
        public delegate GameObject GetAsset(string guid);
        public static GetAsset GetAssetForPrefab;

        private static int _postprocessPrefabGuidDepthLimit = 2;

        public static int PostprocessPrefabGuidDepthLimit
        {
            get => _postprocessPrefabGuidDepthLimit;
            set => _postprocessPrefabGuidDepthLimit = value;
        }
    
        [SerializeField]
        [HideInInspector] 
        private string _guid;

        [SerializeField]
        [HideInInspector] 
        private ReferenceCollection _referenceCollection;

        [SerializeField]
        [HideInInspector] 
        private string _assetGuid;

        private GameObject _cachedAsset;
        private string _cachedAssetGuid;
        
        private Guid _cachedObjectGuid;
        private Transform _cachedTransform;
        private GameObject _cachedGameObject;
        
        private GameObject _cachedRoot;

        public ReferenceCollection ReferenceCollection => _referenceCollection;
        public GameObject Asset
        {
            get
            {
#if UNITY_EDITOR
                var assetPath = AssetDatabase.GUIDToAssetPath(AssetGuid);
                var asset = AssetDatabase.LoadAssetAtPath<GameObject>(assetPath);
                return asset;
#else
                if (_cachedAsset == null || _cachedAssetGuid != AssetGuid)
                {
                    _cachedAsset = GetAssetForPrefab?.Invoke(AssetGuid);
                    _cachedAssetGuid = AssetGuid;
                }

                return _cachedAsset;
#endif
            }
        }
        public string AssetGuid => _assetGuid;
        public string PrefabGuid => _guid;
        public Guid ObjectGuid
        {
            get
            {
                if (_cachedObjectGuid == null)
                {
                    TryGetComponent(out _cachedObjectGuid);
                }

                return _cachedObjectGuid;
            }
        }
        public Transform CachedTransform =>
            (_cachedTransform == null)
                ? _cachedTransform = transform
                : _cachedTransform;
        public GameObject CachedGameObject =>
            (_cachedGameObject == null)
                ? _cachedGameObject = gameObject
                : _cachedGameObject;
        
        public static bool IsNull(Prefab prefab)
        {
            return prefab is null;
        }
        
        public static bool IsMissing(Prefab prefab)
        {
            return prefab == null;
        }
        
        public static bool IsNullOrMissing(Prefab prefab)
        {
            return prefab is null || prefab == null;
        }
        
        public void OverrideAsset(string assetGuid)
        {
            _assetGuid = assetGuid;
        }
        
        public void CreateGuid()
        {
            _guid = Guid.NewGuid();
            ResetGuid();
        }

        public void CopyFrom(Prefab other)
        {
            
        }
        
        public void OverrideGuid(string value)
        {
            _guid = value;
        }

        public void ResetGuid()
        {
            if (this.IsAssetInstance())
            {
                _guid = Guid.NewGuid();
            }
            if (ObjectGuid == null)
            {
                _cachedObjectGuid = gameObject.AddComponent<Guid>();
            }
            
            ObjectGuid.OverrideGuid(_guid);
            
            Debug.Assert(ObjectGuid != null, "PrefabGuid.OnValidate() Guid == null!");
        }
        
        public void Cache()
        {
            if (_cachedObjectGuid == null)
            {
                TryGetComponent(out _cachedObjectGuid);
            }

            if (_cachedObjectGuid != null) _cachedObjectGuid.Cache();
        }

        public override string ToString()
        {
            return $"{GetType().Name}+{name}({ObjectGuid.Value})";
        }
        
        private void OnEnable()
        {
            _cachedObjectGuid = GetComponent<Guid>();
            
            var prefabCount = gameObject.CountPrefabInstances();

            if (prefabCount == 0)
            {
                return;
            }
            
            if (prefabCount > 1)
            {
                Debug.LogWarning($"{name} has multiple prefab components of type {GetType().Name}!");
            }
        }
    }
}
