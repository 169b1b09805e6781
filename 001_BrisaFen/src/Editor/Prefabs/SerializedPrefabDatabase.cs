/*
 * Provides one scene-wide holder for a PrefabAsset array and passes Unity's serialization
 * callbacks on to optional listeners.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace BrisaFen.Editor.Prefabs
{
    /// <summary>
    /// Temporarily holds prefab data and notifies listeners around serialization.
    /// </summary>
    public class SerializedPrefabDatabase : MonoBehaviour, ISerializationCallbackReceiver
    {
        private static SerializedPrefabDatabase _instance;
        /// <summary>
        /// On first use, or after the cached instance is destroyed, looks for an existing instance
        /// in the scene; if none exists, it creates a new GameObject carrying the component.
        /// </summary>
        public static SerializedPrefabDatabase Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = FindObjectOfType<SerializedPrefabDatabase>();

                    if (_instance == null)
                    {
                        _instance = new GameObject(nameof(SerializedPrefabDatabase))
                            .AddComponent<SerializedPrefabDatabase>();
                    }
                }

                return _instance;
            }
        }

        public Action OnSerialize;
        public Action OnDeserialize;
        
        /// <summary>
        /// Unity does not serialize this private, unmarked field; it only holds what Serialize
        /// stored until Clear runs.
        /// </summary>
        private PrefabAsset[] _serializationData;
        
        public void Clear()
        {
            _serializationData = null;
        }
        
        /// <summary>
        /// Hands out the stored array itself, which is null after Clear or before any call to
        /// Serialize.
        /// </summary>
        public void Deserialize(out PrefabAsset[] collection)
        {
            collection = _serializationData;
        }

        public void Serialize(PrefabAsset[] collection)
        {
            _serializationData = collection;
        }
        
        /// <summary>
        /// Each callback is forwarded only when a listener Action has been assigned.
        /// </summary>
        public void OnBeforeSerialize()
        {
            OnSerialize?.Invoke();
        }

        public void OnAfterDeserialize()
        {
            OnDeserialize?.Invoke();
        }
    }
}
