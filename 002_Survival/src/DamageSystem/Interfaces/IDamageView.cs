/*
 * Exposes ViewDamage, the Transform an implementer offers for showing its damage.
 */
using UnityEngine;

namespace DamageSystem.Interfaces
{
    [Il2CppDummyDll.Token(Token = "0x200028A")]
    public interface IDamageView
    {
        [Il2CppDummyDll.Token(Token = "0x17000172")]
        Transform ViewDamage { [Il2CppDummyDll.Token(Token = "0x6000FBA")]get; }
    }
}
