using UnityEngine;

/// <summary>
/// Makes an instance of a prefab from Resources.
/// </summary>
public static class ResourceLoad
{
    public static T LoadObject<T>(string path) where T : Object
    {
        var prefab = Resources.Load<T>(path);
        return prefab == null ? null : Object.Instantiate(prefab);
    }

    /// <summary>
    /// The instance is kept across scenes.
    /// </summary>
    public static T LoadDontDestroy<T>(string path) where T : Component
    {
        var instance = LoadObject<T>(path);
        if (instance != null) Object.DontDestroyOnLoad(instance.gameObject);
        return instance;
    }
}
