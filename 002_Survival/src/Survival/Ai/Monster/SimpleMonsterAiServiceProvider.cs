using Survival.Ai.Targets;
using Survival.Ai.Targets.TargetRealisations;

namespace Survival.Ai.Monster
{
    /// <summary>
    /// The simple way the monster picks its target: the one first in priority.
    /// </summary>
    public class SimpleMonsterAiServiceProvider
    {
        private readonly IEnemyTargetsManager _targets;

        public SimpleMonsterAiServiceProvider(IEnemyTargetsManager targets)
        {
            _targets = targets;
        }

        public IEnemyTarget GetIteration() => _targets.GetMorePriority();
    }
}
