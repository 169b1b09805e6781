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
        /// Returns the Animator on this object or its children, looked up on first use.
        /// </summary>
        protected Animator GetAnimator()
        {
            if (_animator == null) _animator = GetComponentInChildren<Animator>();
            return _animator;
        }
    }
}
