using DefaultNamespace.ModernQuestsSystem.Signals;
using UnityEngine.UI;
using Zenject;

namespace Survival.Islands.View.Windows.View
{
    public partial class SwimIslandWindow
    {
        [Inject] private TutorialDone _tutorialDone;

        /// <summary>
        /// The player's things changed: the interface's tree shows them again.
        /// </summary>
        private void UpdateTree() => _updateTree.Fire();
    }

    /// <summary>
    /// The localization keys of the swim window's texts.
    /// </summary>
    public static class LocalizedWords
    {
        public const string LagPleaseWait = nameof(LagPleaseWait);
        public const string CostGetToTheIsland = nameof(CostGetToTheIsland);
        public const string PayForSlipping = nameof(PayForSlipping);
        public const string CostAcceleratedMotion = nameof(CostAcceleratedMotion);
        public const string AccelerateTheJourney = nameof(AccelerateTheJourney);
    }

    public static class SwimTextExtensions
    {
        /// <summary>
        /// Shows the dublons the player lacks for the price.
        /// </summary>
        public static void ShowNeedDublonsPrompt(this Text text, int cost) => text.text = "-" + cost;
    }
}
