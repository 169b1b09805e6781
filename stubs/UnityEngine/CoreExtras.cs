// Stand-in additions to Unity's core classes (Unity engine): the members the game calls that the core files
// (Object, Application, Transform, Material, Vector3Int) don't have.
using System;
using System.Linq;

namespace UnityEngine
{
    public partial class Object
    {
        public static T FindFirstObjectByType<T>() where T : Object { return FindObjectOfType<T>(); }
    }

    public static partial class Application
    {
        public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }

        /// <summary>Set once the game asked to quit (the host stops nothing on its own).</summary>
        public static bool IsQuitRequested { get; private set; }

        public static void Quit() { IsQuitRequested = true; Debug.Log("Application.Quit"); }

        /// <summary>Raised as the player leaves, after OnApplicationQuit (EngineLoop.Quit).</summary>
        public static event Action quitting;

        internal static void Quitting() { quitting?.Invoke(); }
    }

    public partial class Transform
    {
        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo); }
        public Vector3 InverseTransformVector(Vector3 v)
        {
            var s = lossyScale;
            var local = Quaternion.Inverse(rotation) * v;
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }
    }

    public partial class Material
    {
        public void CopyPropertiesFromMaterial(Material mat)
        {
            foreach (var kv in mat._values) _values[kv.Key] = kv.Value;
        }
    }

    public partial struct Vector3Int
    {
        public static Vector3Int FloorToInt(Vector3 v) { return new Vector3Int((int)Math.Floor(v.x), (int)Math.Floor(v.y), (int)Math.Floor(v.z)); }
    }
}

namespace UnityEngine.SceneManagement
{
    public partial struct Scene
    {
        /// <summary>One scene is loaded at a time here: the active scene's roots are every scene object without a parent.</summary>
        public GameObject[] GetRootGameObjects()
        {
            if (!IsValid()) return new GameObject[0];
            return Object.FindObjectsOfType<Transform>(true).Where(t => t.parent == null).Select(t => t.gameObject).ToArray();
        }
    }

    public static partial class SceneManager
    {
        /// <summary>The active scene when the name is its name; otherwise no (invalid) scene.</summary>
        public static Scene GetSceneByName(string name) { return GetActiveScene().name == name ? GetActiveScene() : new Scene(); }
    }
}
