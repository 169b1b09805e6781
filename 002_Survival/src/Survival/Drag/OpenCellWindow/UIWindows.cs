namespace Survival.Drag.OpenCellWindow
{
    /// <summary>
    /// The windows the cell popup closes and opens, by name.
    /// </summary>
    public static class UIWindows
    {
        public const string Neolithic_Extended = "VideoOrDublonsExtendedManager";
        public const string Offers_Popup = "DublonOfferWindowManager";
    }

    /// <summary>
    /// The shop screen to open: its screen, the station it belongs to and the offer shown.
    /// </summary>
    public class ShopAndUpgradeParams
    {
        public string ScreenName;
        public string StationName;
        public string OfferId;
    }

    /// <summary>
    /// The level the player plays and the episode's bonus products counted (the analytics' values).
    /// </summary>
    public static class LevelCounter
    {
        public static int Level { get; set; }
    }

    public static class GamePreferences
    {
        public static int EpisodeBonusProductsCounter { get; set; }
    }

    public static class OpenCellWindowExtensions
    {
        /// <summary>
        /// Runs the command.
        /// </summary>
        public static void Do(this System.Action action) => action();

        /// <summary>
        /// The popup's animator plays its game state.
        /// </summary>
        public static void GamePlay(this UnityEngine.Animator animator) => animator.Play("GamePlay");
    }
}
