using UnityEngine;

namespace Survival.Map
{
    /// <summary>
    /// The locations of the map.
    /// </summary>
    public class LocationsDb : ScriptableObject
    {
    }
}
