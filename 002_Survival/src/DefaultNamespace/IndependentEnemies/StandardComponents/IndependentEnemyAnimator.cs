using Survival.Ai.Components.Interfaces;
using UnityEngine;

namespace DefaultNamespace.IndependentEnemies.StandardComponents
{
    public abstract class IndependentEnemyAnimator : MonoBehaviour, IEnemyAnimator
    {
        private Animator _animator;
        public abstract void ShowGetUp();
        public abstract void ShowHit();
        public abstract void ShowDeath();
        public abstract void ShowAttack();
        /// <summary>
        /// Returns the private field as it stands; nothing in this class assigns it.
        /// </summary>
        protected Animator GetAnimator() { return _animator; }
    }
}
