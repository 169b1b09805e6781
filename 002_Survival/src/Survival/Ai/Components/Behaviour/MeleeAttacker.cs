/*
 * A melee attack that, once the base attack's delay passes, deals random damage between two bounds
 * to the current target, tagged with the squad name taken from the enemy model.
 */
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Models;
using UnityEngine;

namespace Survival.Ai.Components.Behaviour
{
    public class MeleeAttacker : AttackerBase, IAttacker
    {
        [SerializeField] private float _damageMin;
        [SerializeField] private float _damageMax;
        
        /// <summary>
        /// Hides, rather than overrides, the base Initialize, so a call made through an
        /// AttackerBase reference skips setting the squad name.
        /// </summary>
        public new void Initialize(IAlive alive, IAttackAnimation animation, EnemyModel model, float reaction, bool onIsland)
        {
            base.Initialize(alive, animation, model, reaction, onIsland);
            _name = model.SquadName;
        }

        protected override void DoAttack()
        {
            // The float result is truncated. With bounds 10 and 15, a roll of 14.9 gives 14, so 15
            // comes only from an exact top roll.
            _currentTarget?.DoDamage((int)Random.Range(_damageMin, _damageMax), _name);
        }

        /// <summary>
        /// Makes both bounds equal, giving a fixed damage.
        /// </summary>
        public void Init(float damage)
        {
            _damageMin = damage;
            _damageMax = damage;
        }
    }
}
