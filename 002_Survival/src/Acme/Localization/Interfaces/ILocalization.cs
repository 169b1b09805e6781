namespace Acme.Localization.Interfaces
{
    /// <summary>
    /// The localized text of a key in a table.
    /// </summary>
    public interface ILocalization
    {
        string this[string table, string key] { get; }
    }
}
