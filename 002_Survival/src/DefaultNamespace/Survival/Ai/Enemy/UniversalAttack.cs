using Construct.Model;
using DefaultNamespace.Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Interfaces;
using System;
using UnityEngine;
using Zenject;
using LoadLevelManager.Signals;

namespace DefaultNamespace.Survival.Ai.Enemy
{
    /// <summary>
    /// Animator-driven attack. Animations start by trigger name, and a stored callback runs at
    /// animation end.
    /// </summary>
    public class UniversalAttack : MonoBehaviour, IEnemyAttack, IEnemyAct
    {
        private Action _endAnimation;
        private Animator _animator;
        private AudioSource _audio;
        private string _uid;
        protected bool _isPause;
        protected bool _isStop;

        public void Listen()
        {
        }

        public void Unlisten()
        {
        }

        public void Stop()
        {
            _isStop = true;
            StopAllCoroutines();
        }

        public void Pause()
        {
            _isPause = true;
            // Animator speed 0 freezes the current frame. Resume sets it back to 1.
            GetAnimator().speed = 0;
        }

        public void Resume()
        {
            _isPause = false;
            GetAnimator().speed = 1;
        }

        public virtual void MeleeAttack(params string[] parameters)
        {
        }

        public ConstructionInstance GetNearObject()
        {
            return null;
        }

        public void StartTimerForNextAttack()
        {
        }

        public void SetUid(string uidl)
        {
            _uid = uidl;
        }

        public void StartAnimation(string uid, Action endAnimation = null)
        {
            // Only one callback is held, so a new call replaces any pending one.
            _endAnimation = endAnimation;
            GetAnimator().SetTrigger(uid);
        }

        protected void EndAnimation()
        {
            // A null callback is skipped.
            _endAnimation?.Invoke();
        }

        public void StartAnimation(int index, Action endAnimation = null)
        {
        }


        protected Animator GetAnimator()
        {
            // The Animator is looked up once on first use and cached after that.
            if (_animator == null)
                _animator = GetComponent<Animator>();
            return _animator;
        }

        protected void PlaySound(AudioClip clip)
        {
        }
    }
}
