/*
 * Keeps a static IsBuyer flag, shared by all instances and readable without one. The flag is
 * recomputed through CheckForBuyer whenever LevelUp reports a new player level.
 */
using DefaultNamespace;
using DefaultNamespace.Survival;
using Plugins.Extensions.Acme.Market.Controllers;
using Zenject;

namespace Survival.Helpers
{
    public class PlayersAsBuyers
    {
        public static bool IsBuyer;

        private readonly MarketProxy _marketProxy;

        private int _playerLevel;

        private void LevelUp(int level)
        {
            _playerLevel = level;
            Refresh();
        }

        private void Refresh()
        {
            IsBuyer = CheckForBuyer();
        }

        private bool CheckForBuyer()
        {
            var result = false;
            return result;
        }
    }
}
