/*
 * Takes a location's size as the local scale of the first active Transform in it whose name
 * contains Sand; if there is none, First throws.
 */
using System.Linq;
using UnityEngine;

namespace Data.Location.Places.NewPlaces.Fabric
{
    public static class SizeLocation
    {
        public static Vector3 Get(GameObject go)
        {
            return FindSandInLocation(go).GetComponent<Transform>().localScale;
        }

        private static Transform FindSandInLocation(GameObject go)
        {
            return go.GetComponentsInChildren<Transform>().First(x => x.name.Contains("Sand"));
        }
    }
}
