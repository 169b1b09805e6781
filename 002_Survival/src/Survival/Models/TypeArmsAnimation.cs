/*
 * Arm animation kinds stored by number from 0, so inserting or reordering members shifts saved
 * values.
 */
using System;
namespace Survival.Models
{
    [Serializable]
    public enum TypeArmsAnimation
    {
        Attack,
        Slash,
        HookDrop,
        Fishing,
        PickUp,
        None,
        Item,
        ItemMelee,
        ItemPunching,
        Cast,
        Hand
    }
}
