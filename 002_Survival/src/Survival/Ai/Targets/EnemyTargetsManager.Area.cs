using System.Linq;
using Survival.Ai.Targets.TargetRealisations;
using UnityEngine;

namespace Survival.Ai.Targets
{
    public partial class EnemyTargetsManager
    {
        public IEnemyTarget GetTargetInArea(Vector3 position, float radius)
        {
            var sqrRadius = radius * radius;
            return GetAll().FirstOrDefault(t => (t.GetPosition() - position).sqrMagnitude <= sqrRadius);
        }
    }
}
