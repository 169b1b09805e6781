using System.Collections.Generic;
using UnityEngine;

namespace Gardenbed
{
    public enum GardenbedType
    {
        Generated
    }

    /// <summary>
    /// A garden bed as saved: its location (its object's name), the objects placed on it, its size and kind.
    /// </summary>
    public class GardenbedDatabaseInfo
    {
        public string Location;
        public List<GameObject> PlacedObjects;
        public Vector3 Size;
        public GardenbedType Type;
    }

    /// <summary>
    /// A change of the scene's data: the garden bed and the objects whose markers it takes.
    /// </summary>
    public class GardenbedChangeData
    {
        public GardenbedDatabaseInfo Entity;
        public List<GameObject> MarkerNames;
    }

    public static class GardenbedUtils
    {
        /// <summary>
        /// The name a drop made from the object takes: the object's name and its id.
        /// </summary>
        public static string PrefabNameForObjectId(GameObject go) => $"{go.name}_{go.GetInstanceID()}";
    }

    public static class CalculatePlaceCoordinateByCenterRect
    {
        /// <summary>
        /// The centre and the size of the box around the objects.
        /// </summary>
        public static (Vector3 position, Vector3 size) GetRect(List<GameObject> objects)
        {
            var bounds = new Bounds(objects[0].transform.position, Vector3.zero);
            foreach (var go in objects)
                bounds.Encapsulate(go.transform.position);
            return (bounds.center, bounds.size);
        }
    }
}
