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

    public static float Distance(this Vector2 a, Vector2 b) => Vector2.Distance(a, b);

    public static float Distance(this Vector3 a, Vector3 b) => Vector3.Distance(a, b);

    /// <summary>
    /// The point raised by height.
    /// </summary>
    public static Vector3 AddHeight(this Vector3 vector, float height) => vector + Vector3.up * height;

    /// <summary>
    /// The x and z of the vector at the height y.
    /// </summary>
    public static Vector3 ToVector3XZ(this Vector3 vector, float y) => new Vector3(vector.x, y, vector.z);

    public static Vector3 WithY(this Vector3 vector, float y) => new Vector3(vector.x, y, vector.z);
}
