using UnityEngine;

/// <summary>
/// Shortcuts on an object's transform.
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

    /// <summary>
    /// The object's transform as a UI rect.
    /// </summary>
    public static UnityEngine.RectTransform RectTransform(this GameObject gameObject)
    {
        return (UnityEngine.RectTransform)gameObject.transform;
    }

    /// <summary>
    /// Maps each direct child of the root, in child order.
    /// </summary>
    public static System.Collections.Generic.IEnumerable<T> Transform<T>(this Transform root, System.Func<Transform, T> select)
    {
        for (var i = 0; i < root.childCount; i++)
            yield return select(root.GetChild(i));
    }
}
