namespace Acme.Localization.Interfaces
{
    /// <summary>
    /// The localization as the game's own managers take it in.
    /// </summary>
    public interface ILocalizationInternal
    {
        string GetText(string key);
    }
}
