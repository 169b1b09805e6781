/*
 * Gives an enemy the damage and health interfaces: Damage ignores the amount and returns false,
 * and Health is a plain stored value.
 */
using Survival.Ai.Components.Interfaces;
using UnityEngine;

namespace DefaultNamespace.IndependentEnemies.StandardComponents
{
    public class IndependentEnemyMortal : MonoBehaviour,IDamage, IEnemyHealth
    {
        public bool Damage(float damage) { return false; }

        public float Health { get; set; }
    }
}
