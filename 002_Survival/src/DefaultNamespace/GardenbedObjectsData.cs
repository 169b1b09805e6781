using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Catalogue of bed objects, looked up by uid or by prefab name; lookups are linear scans of
    /// the serialized list.
    /// </summary>
    [CreateAssetMenu(menuName = "Data/GardenbedObjectsData")]
    public class GardenbedObjectsData : global::Survival.Models.DownloadableScriptableObject
    {
        [SerializeField] private List<GardenbedObject> _res;

        /// <summary>
        /// Throws rather than returning null when the uid is not in the list, because Get returns
        /// null first.
        /// </summary>
        [CanBeNull]
        public string GetPrefab(string objUid) => Get(objUid).PrefabName;

        [CanBeNull]
        public GardenbedObject Get(string objUid) => _res.Find(x=>x.Uid == objUid);
        
        public GardenbedObject GetByPrefabName(string prefabName) => _res.Find(x=>x.PrefabName == prefabName);
    }
}
