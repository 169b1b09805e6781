/*
 * Keeps a damage signal and an equipment storage, and joins Zenject's late disposal through
 * ILateDisposable.
 */
using Containers;
using DamageSystem.Interfaces;
using DefaultNamespace.Bots;
using Survival;
using Survival.Signals;
using Zenject;

namespace DamageSystem
{
    public class ArmorDamage : ILateDisposable
    {
        private readonly Survival.Signals.Damage _damage;
        private IStorage _equipment;

        public void LateDispose()
        {
        }

        private void OnDamage(bool activeDamage, string damageType, int b)
        {
        }
    }
}
