/*
 * Contract for an enemy health bar: ShowEnemy fills it from an EnemyModel and the current HP,
 * SetPosition and SetScale place and size it, and Hide removes it.
 */
using Survival.Ai.Enemy.Models;
using UnityEngine;

namespace DamageSystem.ModernHealthBars
{
    [Il2CppDummyDll.Token(Token = "0x2000284")]
    public interface IHealthBars
    {
        [Il2CppDummyDll.Token(Token = "0x6000F9C")]
        void ShowEnemy(EnemyModel model, float currentHp);

        [Il2CppDummyDll.Token(Token = "0x6000F9D")]
        void SetPosition(Vector3 position);

        [Il2CppDummyDll.Token(Token = "0x6000F9E")]
        void SetScale(float scale);

        [Il2CppDummyDll.Token(Token = "0x6000F9F")]
        void Hide();
    }
}
