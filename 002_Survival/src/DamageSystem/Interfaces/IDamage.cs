/*
 * Callbacks for taking damage and dying, and RestoreHP, which takes the time for a full restore
 * and a callback that receives a bool.
 */
using System;

namespace DamageSystem.Interfaces
{
    [Il2CppDummyDll.Token(Token = "0x2000289")]
    public interface IDamage
    {
        [Il2CppDummyDll.Token(Token = "0x6000FB7")]
        void OnDamage();

        [Il2CppDummyDll.Token(Token = "0x6000FB8")]
        void OnDie();

        [Il2CppDummyDll.Token(Token = "0x6000FB9")]
        void RestoreHP(float timeForRestoreToFull, Action<bool> restore);
    }
}
