using Acme.Localization.Controllers;

namespace DefaultNamespace
{
    /// <summary>
    /// The game's texts by table and key, from the localization loaded.
    /// </summary>
    public static class TranslatorProvider
    {
        public static string TranslateText(string table, string key) => LocalizationManager.Instance?.Translate(table, key) ?? key;
    }
}
