namespace Acme.Cloud.DataService.Interfaces
{
    /// <summary>
    /// Keeps the player's data by key and hands it back; Save writes it out.
    /// </summary>
    public interface IDataService
    {
        /// <summary>
        /// The device's own storage, beside the data kept for the cloud.
        /// </summary>
        HardDrive HardDrive { get; }

        bool HasKey(string key);

        bool Has(string key);

        bool Contains(string key);

        bool ContainsKey(string key);

        T Load<T>(string key);

        T Load<T>(string key, T defaultValue);

        string Load(string key);

        void Load<T>(string key, out T value);

        T Get<T>(string key);

        T Get<T>(string key, T defaultValue);

        T GetValue<T>(string key);

        string Get(string key);

        void Get<T>(string key, out T value);

        /// <summary>
        /// The value kept under the key; false (and the default) when none is kept.
        /// </summary>
        bool GetValueById<T>(string key, out T value);

        void SetValueById<T>(string key, T value);

        /// <summary>
        /// The value kept under the key; false (and the default) when none is kept.
        /// </summary>
        bool GetForKey<T>(string key, out T value);

        T TryGetValue<T>(string key, T defaultValue);

        void SetValue<T>(string key, T value);

        void Update<T>(string key, T value);

        long GetLong(string key);

        void SetLong(string key, long value);

        /// <summary>
        /// Takes the key's value from the cloud, when the cloud keeps one.
        /// </summary>
        void LoadFromCloud(string key);

        /// <summary>
        /// Writes the key's value to the cloud (or removes it there when none is kept).
        /// </summary>
        void SaveOnCloud(string key);

        void Save();

        void Save<T>(string key, T value);

        void Set<T>(string key, T value);

        string GetData(string key);

        void WriteToStorageAndCloud<T>(string key, T value, bool toCloud);

        void SaveData(string key, string value);

        void SaveObject(string key, string value);

        string GetObject(string key);

        /// <summary>
        /// The text kept under the key, or the fallback given when none is kept.
        /// </summary>
        string GetObject(string key, string defaultValue);

        void SaveString(string key, string value);

        void SaveBool(string key, bool value);

        void ClearString(string key);

        void RemoveKey(string key);

        void Change(Settings settings);

        int TryGetInt(string key);

        string TryGetString(string key);

        bool TryGetBool(string key);

        /// <summary>
        /// The value kept under the key, or the default given (the flag tells whether the value is kept for the cloud).
        /// </summary>
        T Get<T>(T defaultValue, string key, bool cloud);

        /// <summary>
        /// Keeps the value under the key, writing it to the cloud as well when the flag says so.
        /// </summary>
        void Save<T>(T value, string key, bool cloud);

        /// <summary>
        /// The text kept under the key, or the fallback given when none is kept (the flag tells whether it is kept for the cloud).
        /// </summary>
        string GetData(string key, bool cloud, string defaultValue);

        /// <summary>
        /// The flag kept under the key, or false when none is kept.
        /// </summary>
        bool BoolGet(string key);

        void BoolRegisterValue(string key, bool value);

        /// <summary>
        /// The holiday flag kept under "IsNewYear"; false when none is kept.
        /// </summary>
        bool IsNewYear { get; }

        /// <summary>
        /// Hands the value kept under the key (or the type's default) to the callback.
        /// </summary>
        void Get<T>(string key, System.Action<T> onLoaded);

        /// <summary>
        /// The flag kept under the key's name; false when none is kept.
        /// </summary>
        bool IsActualData(System.Enum key) => Get(key.ToString(), false);

        /// <summary>
        /// The premium the player is offered (its product kept under "premium.package", a month's by default).
        /// </summary>
        PremiumServiceManager PremiumServiceManager => new PremiumServiceManager { Package = Get("premium.package", "_subscribe_1month") };

        /// <summary>
        /// Keeps that the player accepted the privacy terms.
        /// </summary>
        void AcceptPrivacy() => Save("privacy.accepted", true);

        /// <summary>
        /// The clock the data is timed by.
        /// </summary>
        Spreadsheets.Time.BaseTimeProvider TimeProvider => new Spreadsheets.Time.BaseTimeProvider();

        /// <summary>
        /// Keeps the value under the key, then tells the callback.
        /// </summary>
        void Save<T>(string key, T value, System.Action onSaved) { Save(key, value); onSaved?.Invoke(); }

        /// <summary>
        /// The settings kept while the game runs (the bundles' records).
        /// </summary>
        SettingsCache Settings => SettingsCache.Shared;

        /// <summary>
        /// Takes the data the cloud keeps, then tells the callback whether it answered.
        /// </summary>
        void Fetch(System.Action<bool> onFetched);

        /// <summary>
        /// The model kept under its type's name, the same one each time while the game runs.
        /// </summary>
        T GetModel<T>() where T : new() => Settings.Get(typeof(T).Name, () => Get(typeof(T).Name, new T()));

        /// <summary>
        /// Keeps the state object under the key and hands back the key it is kept under.
        /// </summary>
        string SetData<T>(T value, string key) { Save(key, value); return key; }

        /// <summary>
        /// The text kept under the key (the guid names the state object it belongs to).
        /// </summary>
        string GetData(string guid, string key) => GetData(key);
    }

    public class SettingsCache
    {
        public static readonly SettingsCache Shared = new SettingsCache();

        private readonly System.Collections.Generic.Dictionary<string, object> _values = new System.Collections.Generic.Dictionary<string, object>();

        /// <summary>
        /// The value kept under the key, made and kept on the first ask.
        /// </summary>
        public T Get<T>(string key, System.Func<T> create) => _values.TryGetValue(key, out var value) ? (T)value : (T)(_values[key] = create());
    }

    public class PremiumServiceManager
    {
        public string Package;
    }
}
