using System.Collections.Generic;

namespace SceneChanger
{
    /// <summary>
    /// The changes made to the scene's saved objects, by the object's name, with how each is saved.
    /// </summary>
    public class SceneChanger
    {
        public enum SerializationType
        {
            Binary
        }

        public static SceneChanger Instance { get; } = new SceneChanger();

        public readonly Dictionary<string, (object Data, SerializationType Type)> Changes =
            new Dictionary<string, (object, SerializationType)>();

        public void ChangeData(string key, object data, SerializationType type) => Changes[key] = (data, type);
    }
}
