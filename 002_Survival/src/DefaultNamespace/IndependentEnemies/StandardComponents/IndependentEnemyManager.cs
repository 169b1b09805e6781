/*
 * Wires one enemy's components together when Init runs. It takes the target detector, snake
 * animator, snake attacker, mortal and drop container from the same GameObject, then subscribes to
 * player damage, the attacker's reach event and target detection. A detected target becomes the
 * current one, and reaching it damages that target through PlayerDoesDamage. SnakeIsDead stops
 * detection and attack damage, drops a container and disables the component.
 */
using DamageSystem;
using DefaultNamespace.IndependentEnemies.SnakeComponents;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Targets.TargetRealisations;
using UnityEngine;
using Zenject;
using IDamage = Survival.Ai.Components.Interfaces.IDamage;

namespace DefaultNamespace.IndependentEnemies.StandardComponents
{
    public class IndependentEnemyManager : MonoBehaviour
    {
        [Inject]
        private PlayerDoesDamage _playerDoes;
        private IEnemyModel _model;
        private IDamage _damage;
        private IEnemyHealth _health;
        private IndependentEnemyDropContainer _dropContainerCreate;
        private IEnemyAnimator _animator;
        private IEnemyTargetDetector _targetDetector;
        private IEnemyTarget _currentTarget;
        private IEnemyAttacker _attacker;
        private IEnemySounds _sounds;

        /// <summary>
        /// Must run after injection because it subscribes to _playerDoes, and every looked-up
        /// component must sit on this GameObject.
        /// </summary>
        public void Init()
        {
            _targetDetector = GetComponent<IndependentEnemyTargetsDetector>();
            _animator = GetComponent<SnakeAnimator>();
            _attacker = GetComponent<SnakeAttacker>();
            _damage = GetComponent<IndependentEnemyMortal>();
            _health = GetComponent<IndependentEnemyMortal>();
            _dropContainerCreate = GetComponent<IndependentEnemyDropContainer>();

            _playerDoes.OnDamageEnemyEvent += OnPlayerDamage;
            _attacker.OnReachTargetEvent += DoDamageToTarget;
            _targetDetector.Listen(OnTargetDetect);
        }

        private void OnTargetDetect(IEnemyTarget target)
        {
            if (target == null)
            {
                _currentTarget = null;
                return;
            }

            _currentTarget = target;
        }

        /// <summary>
        /// Out of reach, the enemy only turns to face the target. In reach it plays the attack
        /// animation, and the damage itself comes from the attacker's reach event.
        /// </summary>
        private void AttackTarget()
        {
            if (_currentTarget == null) return;
            
            if (!_attacker.ReachTarget(_currentTarget))
            {
                LookAt(_currentTarget);
            }
            else
            {
                _animator.ShowAttack();
                
            }
            
        }

        private void DoDamageToTarget()
        {
            _playerDoes.Damage(2, _currentTarget.Transform.gameObject);
        }

        private void LookAt(IEnemyTarget target)
        {
            var whereLook = target.Transform.position;
            // Keeps the enemy's own height so it turns only around the vertical axis and never
            // tilts.
            var dirLook = new Vector3(whereLook.x, transform.position.y, whereLook.z);
            transform.LookAt(dirLook);
        }

        private void OnPlayerDamage(GameObject go, float damage)
        {
            // PlayerDoesDamage reports hits on every enemy, so hits on other objects are ignored.
            if (go != gameObject) return;
            _animator.ShowHit();
        }

        private void SnakeIsDead()
        {
            _animator.ShowDeath();
            _targetDetector.UnListen();
            _attacker.OnReachTargetEvent -= DoDamageToTarget;
            _dropContainerCreate.Create("SomeUid");
            this.enabled = false;
        }
        private void OnDestroy()
        {
            JoystickDirection.Instance.OnJoystickChanged -= AttackTarget;
            _playerDoes.OnDamageEnemyEvent -= OnPlayerDamage;
        }

        public void Init(GameObject go) => Init();
    }
}
