using Survival.Models;

namespace Survival.StationsUpgrades
{
    /// <summary>
    /// Asks the upgrade window for that station's upgrade.
    /// </summary>
    public class UpgradeStation
    {
        public StationInstance Instance;
    }
}
