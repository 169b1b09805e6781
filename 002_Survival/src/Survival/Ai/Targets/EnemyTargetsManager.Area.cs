using System.Linq;
using Survival.Ai.Targets.TargetRealisations;
using UnityEngine;
using Zenject;

namespace Survival.Ai.Targets
{
    public partial class EnemyTargetsManager
    {
        /// <summary>
        /// Each target tells of itself through the shared EnemyTargetCreate when it starts.
        /// </summary>
        [Inject]
        private void ListenTargets() => _enemyTargetCreate.Listen(OnTargetCreate);

        public IEnemyTarget GetTargetInArea(Vector3 position, float radius)
        {
            var sqrRadius = radius * radius;
            return GetAll().FirstOrDefault(t => (t.GetPosition() - position).sqrMagnitude <= sqrRadius);
        }
    }
}
