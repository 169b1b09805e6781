using Acme.Localization.Controllers;

namespace DefaultNamespace
{
    /// <summary>
    /// The game's texts by key, with the text to show when the key has no translation.
    /// </summary>
    public static class TextGame
    {
        public static string Localize(string key, string fallback) =>
            LocalizationManager.Instance != null && LocalizationManager.Instance.TryGetValue(key, out var text) ? text : fallback;
    }
}
