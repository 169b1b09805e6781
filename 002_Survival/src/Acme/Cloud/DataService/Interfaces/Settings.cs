namespace Acme.Cloud.DataService.Interfaces
{
    /// <summary>
    /// One value of the player's data to keep under its key, handed to IDataService.Change.
    /// </summary>
    public class Settings
    {
        public Settings(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public object Value { get; }
    }
}
