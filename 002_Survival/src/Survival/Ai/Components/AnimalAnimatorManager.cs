/*
 * Drives a Unity Animator for an animal. Movement is the "Speed" float parameter, and attacks,
 * hits and death are triggers.
 */
using Survival.Ai.Components.Interfaces;
using UnityEngine;

namespace Survival.Ai.Components
{
    public class AnimalAnimatorManager : IMortalAnimation, IAttackAnimation, IPause
    {
        private Animator _animator;
        private bool _alarm;
        /// <summary>
        /// Pausing disables the whole Animator component, so every animation freezes until the
        /// value is set back to false.
        /// </summary>
        public bool Pause { set => _animator.enabled = !value; }

        public bool Move
        {
            // True only when Speed is exactly 2, the value the setter writes. A speed such as 1.5
            // set through SetSpeed reads as false.
            get => GetSpeed() == 2;
            set => _animator.SetFloat("Speed", value ? 2 : 0);
        }
        
        public bool Alarm { set => _alarm = value; }

        public void Attack() => _animator.SetTrigger("Attack");
        public void GetHit() => _animator.SetTrigger("GetHit");
        public void SetSpeed(float speed) => _animator.SetFloat("Speed", speed);
        private float GetSpeed() => _animator.GetFloat("Speed");
        public void Die() => _animator.SetTrigger("Die");
        public void Fear() { }

        public AnimatorStateInfo GetState()
        {
            var state = _animator.GetCurrentAnimatorStateInfo(0);
            return state;
        }
    }
}
