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

    /// <summary>
    /// Destroys every child of the root (at the end of the frame, as Destroy does).
    /// </summary>
    public static void DestroyChildren(this Transform root)
    {
        for (var i = root.childCount - 1; i >= 0; i--)
            Object.Destroy(root.GetChild(i).gameObject);
    }

    /// <summary>
    /// Every transform under the root, children before their own children; the root is left out.
    /// </summary>
    public static Transform[] GetAllChildren(this Transform root)
    {
        var all = new System.Collections.Generic.List<Transform>();
        for (var i = 0; i < root.childCount; i++)
        {
            all.Add(root.GetChild(i));
            all.AddRange(root.GetChild(i).GetAllChildren());
        }
        return all.ToArray();
    }

    /// <summary>
    /// The direct children of the root, in child order.
    /// </summary>
    public static System.Collections.Generic.IEnumerable<Transform> Children(this Transform root)
    {
        return root.Transform(x => x);
    }

    /// <summary>
    /// Makes the rect fill its parent.
    /// </summary>
    public static void Stretch(this RectTransform rect)
    {
        rect.anchorMin = Vector2.zero;
        rect.anchorMax = Vector2.one;
        rect.offsetMin = Vector2.zero;
        rect.offsetMax = Vector2.zero;
    }

    /// <summary>
    /// The interactable component on the object or above it (null when there is none).
    /// </summary>
    public static InteractableInterface.StandartView.InteractableComponent GetInteractable(this GameObject gameObject)
    {
        return gameObject == null ? null : gameObject.GetComponentInParent<InteractableInterface.StandartView.InteractableComponent>();
    }

    /// <summary>
    /// The object's component of that type, added first when it has none.
    /// </summary>
    public static T GetOrAddComponent<T>(this GameObject gameObject) where T : Component
    {
        var component = gameObject.GetComponent<T>();
        return component != null ? component : gameObject.AddComponent<T>();
    }
}
