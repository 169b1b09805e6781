using Acme.Localization.Controllers;

namespace Survival.Utils
{
    /// <summary>
    /// The localized text of a key (the key itself when there is none), for the box windows; the lottery's
    /// texts take their values into the text's {0}.
    /// </summary>
    public static class LocalizationUtils
    {
        public static string Localize(string key) => LocalizationManager.Instance?.GetText(key) ?? key;

        public static string LocalizeMainBox(string key) => Localize(key);

        public static string LocalizeLotteryBox(string key, params object[] args) => string.Format(Localize(key), args);
    }
}
