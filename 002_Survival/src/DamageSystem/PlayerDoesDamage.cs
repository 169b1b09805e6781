using System;
using Survival.Signals;
using UnityEngine;

namespace DamageSystem
{
    /// <summary>
    /// The player damaged something: the object hit and the damage dealt.
    /// </summary>
    public class PlayerDoesDamage : Signal<GameObject, float>
    {
        public event Action<GameObject, float> OnDamageEnemyEvent
        {
            add => Listen(value);
            remove => Unlisten(value);
        }

        public void Damage(float damage, GameObject target) => Invoke(target, damage);
    }
}
