using System;
using UnityEngine;

namespace Survival
{
    /// <summary>
    /// The player's damage as its views see it: the angle the player's model turns to when it is
    /// hit and restores (the last model view to wake listens).
    /// </summary>
    public static class DamagePlayer
    {
        public static Action<float> OnDamageRestoration;

        /// <summary>
        /// Turns the transform about its up axis to the angle.
        /// </summary>
        public static void DoLocalRotation(this Transform transform, float angle) =>
            transform.localRotation = Quaternion.Euler(0f, angle, 0f);
    }
}
