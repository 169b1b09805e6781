/*
 * Editor asset holding the map's location views and the prefab used for location markers; the two
 * getters return the serialized references assigned in the inspector.
 */
#region

using Survival.Map;
using UnityEngine;

#endregion

namespace Installers
{
    [CreateAssetMenu(
        fileName = "MapNodeGenerator",
        menuName = "Installers/MapNodeGenerator")]
    public class LocationsDb : ScriptableObject
    {
        [SerializeField] private LocationView[] _locations;
        [SerializeField] private MarkerView     _markerPrefab;

        public LocationView[] Locations => _locations;
        public MarkerView     MarkerPrefab => _markerPrefab;
    }
}
