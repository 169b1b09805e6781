using Survival.Drag.PlayerBackpacks;
using Survival.Views;
using Survival.Windows.Panels.NewStations.Burner;
using Zenject;

namespace Helpers
{
    /// <summary>
    /// The game world's parts for the classes that look them up rather than have them injected (the
    /// burner's panel): the stations' installer sets the scene's container.
    /// </summary>
    public static class EnvironmentContext
    {
        public static DiContainer Container;

        /// <summary>
        /// Where the backpack window shows its panels.
        /// </summary>
        public static UIBackpackView GetPanelLayer() => Container.Resolve<UIBackpackView>();

        public static GlobalActions GetGlobalActionManager() => new GlobalActions();

        public static Actions GetActions() => new Actions();

        public static PlayerBackpacksManager GetBackpackManager() => Container.Resolve<PlayerBackpacksManager>();

        /// <summary>
        /// Gives a reward.
        /// </summary>
        public class GlobalActions
        {
            public void Action(BurnerActionPackReward reward) => reward.Give();
        }

        /// <summary>
        /// The player's events, saved with the game.
        /// </summary>
        public class Actions
        {
            public Actions Event() => this;

            public void Save() => Container.Resolve<Save.SaveGameManager>().Save();
        }
    }
}
