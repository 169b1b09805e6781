/*
 * Keeps the player's values in memory as text by key. Strings are kept as they are and everything
 * else as JSON, starting from a copy of what the cloud storage client downloads. Every read and
 * write goes through Load and Set on that dictionary; the many other names only forward to them,
 * some with a default. Nothing reaches the cloud until Save uploads the whole dictionary,
 * SaveOnCloud merges one key into a fresh download, or the quitting event calls Save.
 * LoadFromCloud and Fetch go the other way, overwriting local values with downloaded ones.
 */
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using Acme.Cloud.Client;
using Acme.Cloud.DataService.Interfaces;

namespace Acme.Cloud.DataService
{
    /// <summary>
    /// The player's data: values kept by key as text (objects as JSON), loaded from the cloud
    /// storage client at start and written back to it on Save and as the application quits.
    /// </summary>
    public class DataService : IDataService
    {
        /// <summary>
        /// Fields are included so plain classes with public fields round-trip, and the same options
        /// are used for reading and writing, so anything Set writes, Load can parse back.
        /// </summary>
        private static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true, IgnoreReadOnlyProperties = true,
            TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { SkipReadOnly } } };

        /// <summary>
        /// A read-only property of a collection (an item's segments, itself) stays out too: the serializer writes those
        /// in spite of IgnoreReadOnlyProperties.
        /// </summary>
        private static void SkipReadOnly(JsonTypeInfo type)
        {
            // Only real properties with no setter are muted; a field's AttributeProvider is a
            // FieldInfo, so fields, even readonly ones, are still written.
            foreach (var property in type.Properties)
                if (property.Set == null && property.AttributeProvider is System.Reflection.PropertyInfo)
                    property.ShouldSerialize = (_, _) => false;
        }

        private readonly CloudStorageClient _cloud;

        private readonly Dictionary<string, string> _values;

        public DataService() : this(new CloudStorageClient())
        {
        }

        public DataService(CloudStorageClient cloud)
        {
            _cloud = cloud;
            // A copy, so later Set and Remove calls change only this dictionary until something
            // uploads it.
            _values = new Dictionary<string, string>(_cloud.Download());
            // What the game kept is written as the application quits, so the next start loads it.
            UnityEngine.Application.quitting += Save;
        }

        public HardDrive HardDrive { get; } = new HardDrive();

        public bool HasKey(string key) => _values.ContainsKey(key);

        /// <summary>
        /// Has, Contains and ContainsKey all ask HasKey, which looks only at local values, never at
        /// the cloud.
        /// </summary>
        public bool Has(string key) => HasKey(key);

        public bool Contains(string key) => HasKey(key);

        public bool ContainsKey(string key) => HasKey(key);

        public T Load<T>(string key) => Load(key, default(T));

        public T Load<T>(string key, T defaultValue)
        {
            // A missing key returns the caller's default untouched: Load<int>("x", 7) gives 7 when
            // nothing is stored under "x".
            if (!_values.TryGetValue(key, out var text))
                return defaultValue;
            // Set keeps strings without JSON quotes, so they are handed back as they are instead
            // of being parsed.
            if (typeof(T) == typeof(string))
                return (T)(object)text;
            return JsonSerializer.Deserialize<T>(text, Json);
        }

        public string Load(string key) => Load<string>(key);

        public void Load<T>(string key, out T value) => value = Load<T>(key);

        public T Get<T>(string key) => Load<T>(key);

        public T Get<T>(string key, T defaultValue) => Load(key, defaultValue);

        public T GetValue<T>(string key) => Load<T>(key);

        public string Get(string key) => Load(key);

        public void Get<T>(string key, out T value) => value = Load<T>(key);

        /// <summary>
        /// The returned bool is what tells an absent key from a stored default value, since both
        /// leave value at default(T).
        /// </summary>
        public bool GetValueById<T>(string key, out T value)
        {
            value = Load<T>(key);
            return HasKey(key);
        }

        public void SetValueById<T>(string key, T value) => Set(key, value);

        public bool GetForKey<T>(string key, out T value) => GetValueById(key, out value);

        public T TryGetValue<T>(string key, T defaultValue) => Load(key, defaultValue);

        public void SetValue<T>(string key, T value) => Set(key, value);

        public void Update<T>(string key, T value) => Set(key, value);

        public long GetLong(string key) => Load(key, 0L);

        public void SetLong(string key, long value) => Set(key, value);

        public void LoadFromCloud(string key)
        {
            if (_cloud.Download().TryGetValue(key, out var text))
                _values[key] = text;
        }

        /// <summary>
        /// Starts from the cloud's values so its other keys stay as they are; only this key follows
        /// local state, and a key missing locally is removed from the cloud copy too.
        /// </summary>
        public void SaveOnCloud(string key)
        {
            var cloud = new Dictionary<string, string>(_cloud.Download());
            if (_values.TryGetValue(key, out var text))
                cloud[key] = text;
            else
                cloud.Remove(key);
            _cloud.Upload(cloud);
        }

        public void Save()
        {
            // Hands every local value to Upload at once; this is also the handler the constructor
            // hooks to the quitting event.
            _cloud.Upload(_values);
        }

        public void Save<T>(string key, T value) => Set(key, value);

        public void Set<T>(string key, T value)
        {
            // Null removes the key, so a later Load returns the caller's default; otherwise
            // Set("n", 5) keeps "5" and Set("on", true) keeps "true".
            if (value == null)
                _values.Remove(key);
            else
                _values[key] = value is string text ? text : JsonSerializer.Serialize(value, Json);
        }

        public string GetData(string key) => Load(key);

        public void WriteToStorageAndCloud<T>(string key, T value, bool toCloud)
        {
            Set(key, value);
            // true uploads all local values, not just this key.
            if (toCloud)
                Save();
        }

        public void SaveData(string key, string value) => Set(key, value);

        public void SaveObject(string key, string value) => Set(key, value);

        public string GetObject(string key) => Load(key);

        public string GetObject(string key, string defaultValue) => Load(key, defaultValue);

        public void SaveString(string key, string value) => Set(key, value);

        public void SaveBool(string key, bool value) => Set(key, value);

        public void ClearString(string key) => RemoveKey(key);

        public void RemoveKey(string key) => _values.Remove(key);

        /// <summary>
        /// Keeps the setting's value under its key, as Set does.
        /// </summary>
        public void Change(Settings settings) => Set(settings.Key, settings.Value);

        /// <summary>
        /// The value kept under the key, or 0, null and false when there is none.
        /// </summary>
        public int TryGetInt(string key) => Load(key, 0);

        public string TryGetString(string key) => Load<string>(key);

        public bool TryGetBool(string key) => Load(key, false);

        /// <summary>
        /// The cloud flag is ignored here: reads always come from local values.
        /// </summary>
        public T Get<T>(T defaultValue, string key, bool cloud) => Load(key, defaultValue);

        public void Save<T>(T value, string key, bool cloud) => WriteToStorageAndCloud(key, value, cloud);

        public string GetData(string key, bool cloud, string defaultValue) => Get(defaultValue, key, cloud);

        public bool BoolGet(string key) => Load(key, false);

        public void BoolRegisterValue(string key, bool value) => Set(key, value);

        public bool IsNewYear => Load("IsNewYear", false);

        /// <summary>
        /// The callback runs at once, before this method returns.
        /// </summary>
        public void Get<T>(string key, System.Action<T> onLoaded) => onLoaded(Load<T>(key));

        public void Fetch(System.Action<bool> onFetched)
        {
            // Downloaded values overwrite local ones key by key; local keys absent from the cloud
            // are kept, and true is always reported.
            foreach (var pair in _cloud.Download())
                _values[pair.Key] = pair.Value;
            onFetched?.Invoke(true);
        }
    }
}
