using Acme.Localization.Controllers;

namespace DefaultNamespace
{
    /// <summary>
    /// The game's texts in the current language.
    /// </summary>
    public static class Lang
    {
        public static LocalizationManager Default => LocalizationManager.Instance;
    }
}
