/*
 * Loads place descriptions from downloaded JSON and place prefabs from Resources, then resolves a
 * description to the prefab whose object name equals its Prefab field. LoadPlaces has to run
 * before any lookup, since both lists start empty.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Data.Location.Data
{
    public class PlacesLoader
    {
        private const ResourcesController.ResourceFolders _resourceType = ResourcesController.ResourceFolders.Locations;
        
        private string _uid;
        private List<GameObject> _villages = new List<GameObject>();
        private List<PlaceComponent> _places = new List<PlaceComponent>();

        public PlacesLoader(string uid)
        {
            _uid = uid;
        }

        /// <summary>
        /// The bounds of this place, from its first prefab's PlaceSize.
        /// </summary>
        public Vector3 Size
        {
            get
            {
                // The count check avoids indexing an empty list; a missing prefab, or a prefab
                // without PlaceSize, gives Vector3.zero.
                var place = _places.Count == 0 ? null : GetFirst();
                var size = place == null ? null : place.GetComponent<global::Data.Location.Places.PlaceSize>();
                return size == null ? Vector3.zero : size.Size;
            }
        }

        public GameObject GetPlace(string uid)
        {
            // FindIndex gives -1 when no description has this uid, which logs an error and returns
            // null.
            var index = _places.FindIndex(x => x.UID == uid);

            if (index < 0 || _places.Count < index)
            {
                Debug.LogError($"Dont device place! {uid}");
                return null;
            }
            
            return GetPlace(index);
        }
        
        /// <summary>
        /// The integer Random.Range excludes its upper bound, so the index runs from 0 to Count -
        /// 1.
        /// </summary>
        public GameObject GetRandom() => GetPlace(Random.Range(0, _places.Count));
        private GameObject GetPlace(int index) => _villages.Find(x => x.name == _places[index].Prefab);

        public GameObject GetFirst() => GetPlace(0);
        
        public void LoadPlaces()
        {
            // Clearing first stops repeated calls from stacking duplicate descriptions; the prefab
            // list is replaced wholesale.
            _places.Clear();
            
            _villages = Resources.LoadAll<GameObject>("Data/Locations/Places").ToList();

            var pathForSpreadsheet = _resourceType.ToString() + "/Places";
            var path = DataDownloader.DownloadJson(pathForSpreadsheet, typeof(PlaceComponent));
            _places.AddRange(JsonConverter.Deserialize<PlaceComponent>(path));
        }
    }
}
