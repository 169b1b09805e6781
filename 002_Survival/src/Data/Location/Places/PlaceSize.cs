using UnityEngine;

namespace Data.Location.Places
{
    /// <summary>
    /// The size of a place's bounds, set on the place's prefab; PlaceChecker matches points against it.
    /// </summary>
    public class PlaceSize : MonoBehaviour
    {
        public Vector3 Size;
    }
}
