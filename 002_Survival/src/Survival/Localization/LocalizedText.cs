using Acme.Localization.Controllers;

namespace Survival.Localization
{
    /// <summary>
    /// Texts of the game's section of the localization (keys "Game.&lt;key&gt;"); a key with no
    /// text gives the key back.
    /// </summary>
    public static class LocalizedText
    {
        public static string SectionGame(string key)
        {
            return LocalizationManager.Instance?.GetText("Game." + key) ?? "Game." + key;
        }
    }

    public static class LocalizedTextKeys
    {
        public const string INFO_WINDOW_BUTTON_UPDATE_DOWNLOADING = "InfoWindow.Button.UpdateDownloading";
        public const string INFO_WINDOW_BUTTON_READY_TO_INSTALL = "InfoWindow.Button.ReadyToInstall";
        public const string INFO_WINDOW_BUTTON_UPDATE_AVAILABLE = "InfoWindow.Button.UpdateAvailable";
    }
}
