using Survival.Ai.Targets.TargetRealisations;
using Survival.Signals;

namespace Survival.Ai.Targets
{
    /// <summary>
    /// A target for the enemies was born.
    /// </summary>
    public class EnemyTargetCreate : Signal<IEnemyTarget>
    {
    }
}
