using System.Text.Json;
using UnityEngine;

namespace Acme.Cloud.DataService
{
    /// <summary>
    /// The device's own storage (PlayerPrefs): values kept by key as text, objects as JSON, and
    /// never sent to the cloud.
    /// </summary>
    public class HardDrive
    {
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// The value kept under the key, or the type's default when there is none.
        /// </summary>
        public T Deserialize<T>(string key)
        {
            if (!PlayerPrefs.HasKey(key))
                return default;
            var text = PlayerPrefs.GetString(key);
            // A null kept (JSON's null) reads back as null.
            if (typeof(T) == typeof(string) && text != "null")
                return (T)(object)text;
            return JsonSerializer.Deserialize<T>(text, Json);
        }

        public void Serialize<T>(string key, T value)
        {
            PlayerPrefs.SetString(key, value is string text ? text : JsonSerializer.Serialize(value, Json));
            PlayerPrefs.Save();
        }
    }
}
