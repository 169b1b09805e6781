using System;
using Survival.Models;

namespace Survival.Windows.Panels
{
    public partial class UpgradeStationManager
    {
        private class Bonus
        {
            public int value;
        }

        /// <summary>
        /// The bonus a level's upgrade gives a recipe of that kind: its time coefficient, or the
        /// bonus given where it has none.
        /// </summary>
        private Func<StationUpgrade.UpgradeRecipe, int, Bonus> findDecorator(StationRecipe.Type type) =>
            (recipe, bonus) => new Bonus { value = recipe.TimeCoef != 0 ? recipe.TimeCoef : bonus };

        /// <summary>
        /// Counts an upgrade started, by the thing it took.
        /// </summary>
        private void TrackStart(string item, int count) => _statisticsInc.Inc($"StationUpgradeStart.{item}", count);
    }
}
