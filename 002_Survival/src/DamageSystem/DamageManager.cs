/*
 * Deals a hit to an enemy found by the hit object's instance ID. When the object carries bot
 * cloth, the hit is first cut by the armour's share of max HP. The dealt amount is then reported
 * to the player-damage tracker.
 */
using System;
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

        public bool DoDamage(GameObject gameObject, float damage)
        {
            // Only the exact registered object matches. For any other object the call returns
            // false, and nothing is dealt or reported.
            if (!_enemyFabric.GetManagers().TryGetValue(gameObject.GetInstanceID(), out var enemy))
                return false;

            // Only a bot wears armour.
            if (gameObject.GetComponentInChildren<DefaultNamespace.Bots.BotClothEquipment>() != null)
                damage = Mathf.Max(0f, damage - ReductionDamage(gameObject, enemy.GetModel.MaxHP));

            enemy.DoDamage(damage);
            _playerDoesDamage.Damage(damage, gameObject);
            return true;
        }

        private float ReductionDamage(GameObject bot, float maxHp)
        {
            // The armour takes its percent of the bot's max HP off each hit.
            var cloth = _botEquipment.GetMyCloth(bot);
            // A reduction of 20 on 150 max HP takes 30 off, so a 25 hit becomes 0 and a 50 hit
            // becomes 20.
            return cloth == null ? 0f : _armorDamageReduction.GetReduction(cloth) * maxHp * 0.01f;
        }
    }
}
