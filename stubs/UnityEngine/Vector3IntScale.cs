// Stands in for UnityEngine (Vector3Int): a grid cell scaled by a float cell size, as the floor helper writes it.
namespace UnityEngine
{
    public partial struct Vector3Int
    {
        public static Vector3 operator *(Vector3Int a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
    }
}
