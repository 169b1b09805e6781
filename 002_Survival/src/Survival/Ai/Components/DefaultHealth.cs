using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Models;
using UnityEngine;

namespace Survival.Ai.Components
{
    /// <summary>
    /// An enemy's health, full at its model's max HP.
    /// </summary>
    public class DefaultHealth : MonoBehaviour, IEnemyHealth
    {
        public float Health { get; set; }

        public void Init(EnemyModel model) => Health = model.MaxHP;
    }
}
