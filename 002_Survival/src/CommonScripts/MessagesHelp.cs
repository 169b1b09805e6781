using Acme.Localization.Controllers;

namespace CommonScripts
{
    /// <summary>
    /// The long help messages of the info panels, by key, in the current language (the key itself
    /// when there is no text).
    /// </summary>
    public static class MessagesHelp
    {
        public static string GetLong(string key)
        {
            var localization = LocalizationManager.Instance;
            return localization == null ? key : localization.GetText(key);
        }
    }
}
