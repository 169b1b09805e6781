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

        /// <summary>
        /// The bed objects, and the groups that give a marker's name its category.
        /// </summary>
        public List<GardenbedObject> GardenbedObjects => _res;

        public List<GardenbedGroup> GroupList = new List<GardenbedGroup>();

        /// <summary>
        /// The category of the bed object a scene object's marker matches: by its name, or by its category
        /// when no bed object names it.
        /// </summary>
        public bool TryMatchIconName(Markers.Objects.ObjectMarker marker, out string category)
        {
            var icon = new Gardenbed.Components.MarkerIconName(marker, GroupList, _res);
            category = _res.Find(x => icon.MarkerName != null ? x.MarkerName.Contains(icon.MarkerName)
                : icon.Category != null && x.Category == icon.Category)?.Category;
            return category != null;
        }
    }
}
