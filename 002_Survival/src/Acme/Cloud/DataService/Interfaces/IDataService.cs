namespace Acme.Cloud.DataService.Interfaces
{
    /// <summary>
    /// Keeps the player's data by key and hands it back; Save writes it out.
    /// </summary>
    public interface IDataService
    {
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

        string Get(string key);

        void Get<T>(string key, out T value);

        /// <summary>
        /// The value kept under the key; false (and the default) when none is kept.
        /// </summary>
        bool GetValueById<T>(string key, out T value);

        void SetValueById<T>(string key, T value);

        void Save();

        void Save<T>(string key, T value);

        void Set<T>(string key, T value);

        string GetData(string key);

        void WriteToStorageAndCloud<T>(string key, T value, bool toCloud);

        void SaveData(string key, string value);

        void SaveObject(string key, string value);

        string GetObject(string key);

        void SaveString(string key, string value);

        void SaveBool(string key, bool value);

        void ClearString(string key);

        void RemoveKey(string key);

        void Change(Settings settings);

        int TryGetInt(string key);

        string TryGetString(string key);

        bool TryGetBool(string key);
    }
}
