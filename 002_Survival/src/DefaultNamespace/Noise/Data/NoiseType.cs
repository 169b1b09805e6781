/*
 * Serializable list of noise sources, from movement and tool hits to gunshots; Move is the default
 * value.
 */
using System;

namespace DefaultNamespace.Noise.Data
{
    [Serializable]
    public enum NoiseType
    {
        Move,
        Jump,
        HitAxeTree,
        HitAxeCactus,
        HitPickaxe,
        OpenDrop,
        ShootPistol,
        ShootRifle,
        Bait,
        Shoot,
        ShootSniper,
        ShootShotgun,
        Step,
    }
}
