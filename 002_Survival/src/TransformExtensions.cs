using UnityEngine;

/// <summary>
/// Shortcuts on a transform's local values.
/// </summary>
public static class TransformExtensions
{
    /// <summary>
    /// Sets the local rotation from its three Euler angles in degrees.
    /// </summary>
    public static void SetLocalEulerAngles2(this Transform transform, float x, float y, float z)
    {
        transform.localEulerAngles = new Vector3(x, y, z);
    }
}
