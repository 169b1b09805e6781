using UnityEngine;

/// <summary>
/// Vector helpers of the spawn and save code.
/// </summary>
public static class VectorExtensions
{
    public static Vector3 ToVector3(this Vector3 vector) => new Vector3(vector.x, vector.y, vector.z);

    /// <summary>
    /// The x and y of the vector, z dropped.
    /// </summary>
    public static Vector2 ToVector2(this Vector3 vector) => new Vector2(vector.x, vector.y);

    /// <summary>
    /// The downward direction, for a ray cast from this point.
    /// </summary>
    public static Vector3 Down(this Vector3 vector) => Vector3.down;

    /// <summary>
    /// The component at that index: 0 x, 1 y, 2 z.
    /// </summary>
    public static float GetByIndex(this Vector3 vector, int index) => vector[index];
}
