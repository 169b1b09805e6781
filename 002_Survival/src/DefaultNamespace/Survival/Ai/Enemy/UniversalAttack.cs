/*
 * Drives an enemy's attack through its Animator: StartAnimation sets a trigger named by a string
 * or an index and keeps a callback that EndAnimation later runs. Pause and Resume freeze and
 * restart the animator through its speed. It also finds the nearest construction in the scene and
 * plays one-shot sounds from the object's AudioSource.
 */
using Construct.Model;
using DefaultNamespace.Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Interfaces;
using System;
using UnityEngine;
using Zenject;
using LoadLevelManager.Signals;

namespace DefaultNamespace.Survival.Ai.Enemy
{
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
            // Also ends every coroutine this component started; _isStop stays set, as nothing here
            // clears it.
            StopAllCoroutines();
        }

        public void Pause()
        {
            _isPause = true;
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

        /// <summary>
        /// The construction nearest to the attacker, or null when there is none.
        /// </summary>
        public ConstructionInstance GetNearObject()
        {
            ConstructionInstance near = null;
            foreach (var construction in FindObjectsOfType<ConstructionInstance>())
            {
                // Compares squared distances, which keep the order of real distances without a
                // square root. On a tie the construction found first stays. Every call scans the
                // whole scene.
                if (near == null || (construction.transform.position - transform.position).sqrMagnitude
                    < (near.transform.position - transform.position).sqrMagnitude)
                    near = construction;
            }

            return near;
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
            // Only one callback is kept: a new StartAnimation replaces one not yet run.
            _endAnimation = endAnimation;
            GetAnimator().SetTrigger(uid);
        }

        protected void EndAnimation()
        {
            _endAnimation?.Invoke();
        }

        public void StartAnimation(int index, Action endAnimation = null)
        {
            // The trigger is named by the number as text, so index 3 sets trigger "3".
            StartAnimation(index.ToString(), endAnimation);
        }


        protected Animator GetAnimator()
        {
            // Looked up once and cached; stays null if the object has no Animator.
            if (_animator == null)
                _animator = GetComponent<Animator>();
            return _animator;
        }

        protected void PlaySound(AudioClip clip)
        {
            if (_audio == null)
                _audio = GetComponent<AudioSource>();
            // Does nothing when there is no AudioSource or no clip.
            if (_audio != null && clip != null)
                _audio.PlayOneShot(clip);
        }
    }
}
