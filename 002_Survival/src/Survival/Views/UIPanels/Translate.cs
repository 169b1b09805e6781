using Acme.Localization.Controllers;

namespace Survival.Views.UIPanels
{
    /// <summary>
    /// The texts of keys, through the game's localization.
    /// </summary>
    public static class Translate
    {
        public static LocalizationManager Instance => LocalizationManager.Instance;
    }
}
