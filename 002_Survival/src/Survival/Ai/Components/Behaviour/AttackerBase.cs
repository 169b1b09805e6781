/*
 * Runs a timed attack on the current target. Attack starts a coroutine that waits the reaction
 * time, starts the attack animation, waits the attack delay and then, if the attack is still live,
 * plays a random clip and calls DoAttack, which subclasses override to deal the hit. Initialize
 * must run before the first Attack, since it supplies the animation, audio source and reaction
 * time. It also subscribes to the owner's death, which clears the live flag so that a pending hit
 * is dropped. SetTarget picks who receives the hit.
 */
using System;
using System.Collections;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Models;
using Survival.Ai.Targets.TargetRealisations;
using UnityEngine;

namespace Survival.Ai.Components.Behaviour
{
    public class AttackerBase : MonoBehaviour, IPause
    {
        [SerializeField] private AudioClip[] _sounds;
        [SerializeField] private float _timeForAttack;
        [SerializeField] private float _timeCheck;
        [SerializeField] private float _attackDelay;
        [SerializeField] private float _range;
        private float _sqrDistance;
        private float _reaction;
        private IAlive _alive;
        protected System.Random _random;
        private bool _onIsland;
        private IAttackAnimation _animation;
        private AudioSource _audioSource;
        /// <summary>
        /// Wraps _attacking, which is true from the animation start to the end of the coroutine, so
        /// Attack is ignored during that span.
        /// </summary>
        private bool Attacking { get => _attacking; set => _attacking = value; }
        public bool Pause { protected get; set; }

        private float _coolDown;
        private bool _inAttack;

        private bool _attacking;

        private float _coolDownTime = 20f;

        protected IEnemyTarget _currentTarget;
        protected string _name;

        public void SetTarget(IEnemyTarget target) => 
            _currentTarget = target;

        public void CoolDownRefresh() => 
            _coolDown = _coolDownTime;

        public void Initialize(IAlive alive, IAttackAnimation animation, EnemyModel model, float reaction, bool onIsland)
        {
            _alive = alive;
            _alive.OnDeath += CanAttack;
            _audioSource = GetComponent<AudioSource>();
            _random = new();
            _animation = animation;
            _reaction = reaction;
            _onIsland = onIsland;
        }
        
        private void Start() => 
            Attacking = false;

        public void SetEnable(bool enable)
        {
            // Only disabling changes anything: it zeroes the cooldown, while enabling leaves it as
            // it was.
            if (enable == false) _coolDown = 0;
        }

        /// <summary>
        /// Initialize subscribes to the owner's death; a new enemy is enabled before it, so only a
        /// later re-enable subscribes here again.
        /// </summary>
        private void OnEnable()
        {
            if (_alive != null)
                _alive.OnDeath += CanAttack;
        }

        private void OnDisable()
        {
            if (_alive != null)
                _alive.OnDeath -= CanAttack;
        }

        /// <summary>
        /// Clears the live flag, so a coroutine already waiting skips its sound and DoAttack,
        /// though the animation has already played.
        /// </summary>
        private void CanAttack() =>
            _inAttack = false;

        private IEnumerator StartAttack()
        {
            yield return new WaitForSeconds(_reaction);
            _attacking = true;
            _animation.Attack();
            yield return new WaitForSeconds(_attackDelay);
            // Set by Attack and cleared on the owner's death, so a dead attacker deals no damage.
            if (_inAttack)
            {
                _audioSource.pitch = UnityEngine.Random.Range(0.7f, 1.2f);
                _audioSource.PlayOneShot(GetRandomAudio(_sounds));
                DoAttack();
            }

            _attacking = false;
        }

        /// <summary>
        /// The int overload of Range excludes its upper bound, so the index runs from 0 to Length -
        /// 1; an empty array throws on indexing.
        /// </summary>
        public AudioClip GetRandomAudio(AudioClip[] clips) => 
            clips[UnityEngine.Random.Range(0, clips.Length)];

        /// <summary>
        /// Empty here; subclasses put the actual hit in this method.
        /// </summary>
        protected virtual void DoAttack()
        { }

        /// <summary>
        /// Starts an attack on the target, unless one is under way.
        /// </summary>
        public void Attack()
        {
            if (Attacking) return;
            _inAttack = true;
            StartCoroutine(StartAttack());
        }
    }
}
