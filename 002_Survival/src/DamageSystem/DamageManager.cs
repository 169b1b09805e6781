using System;
using DamageSystem.Bots;
using DamageSystem.Interfaces;
using Statistics.Signals;
using Survival.Ai.Enemy;
using UnityEngine;
using Zenject;
using Object = UnityEngine.Object;

namespace DamageSystem
{
    public class DamageManager
    {
        private readonly EnemyFabric _enemyFabric;
        private readonly StatisticsAdd _statisticsAdd;
        private readonly Other.ArmorDamageReduction _armorDamageReduction;
        private readonly DefaultNamespace.Bots.BotEquipmentManager _botEquipment;
        private readonly PlayerDoesDamage _playerDoesDamage;

        /// <summary>
        /// Returns a bool, so callers can tell whether the hit took effect.
        /// </summary>
        public bool DoDamage(GameObject gameObject, float damage)
        {
            return false;
        }

        /// <summary>
        /// Takes the bot and its max HP, so armour reduction can scale with health.
        /// </summary>
        private float ReductionDamage(GameObject bot, float maxHp)
        {
            return 0;
        }
    }
}
