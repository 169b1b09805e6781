using Survival.Models;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace Installers
{
    /// <summary>
    /// The player starves: while hunger or thirst is at 0, each deals its settings' Damage to health
    /// every DelayDamage seconds.
    /// </summary>
    public class PlayerMortalityFromHunger : MonoBehaviour
    {
        [Inject] private PlayerStatus _status;
        [Inject] private HungerCountController _hungerCount;
        [Inject] private EffectDamage _effectDamage;

        private void Update()
        {
            if (_status.Dead || !_hungerCount.IsStarving)
                return;
            foreach (var status in new[] { _status.Hunger, _status.Thirst })
            {
                var damage = status.DamageAt(Time.time);
                if (damage > 0)
                    _effectDamage.Invoke(status.Uid, damage);
            }
        }
    }
}
