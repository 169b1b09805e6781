/*
 * Melee brain for one enemy. The constructor takes the mortal, mover, walker, locator and attacker
 * components from the enemy's GameObject, wraps its Animator, and initialises each part with this
 * brain as controller, so the parts call back through its properties. A target found by the
 * locator arrives through LocateTarget, which aims the attacker and attacks. Movement flags drive
 * the Animator's "crawl" and "state" parameters. Damage goes to the mortal part, whose lethal-hit
 * callback clears Alive and raises OnDeath.
 */
using JetBrains.Annotations;
using Survival.Ai.Components;
using Survival.Ai.Components.Behaviour;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Interfaces;
using Survival.Ai.Enemy.Models;
using Survival.Ai.Monster;
using Survival.Ai.SearchPath;
using Survival.Ai.Targets.TargetRealisations;
using Survival.Signals;
using Statistics.Signals;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Survival.Ai.Spider
{
    public partial class SpiderBrain : IEnemyController, IPause, IDamage, IDestroy, IMoveController, ILocatorController, IAlive, INavigatorController
    {                
        private GameObject                _gameObject; 
        private IMortalAnimation          _animator;
        private IMortal                   _mortal;
        private IMover                    _mover;
        private WalkerRandom              _walker;
        private ILocator                  _locator;
        private IAttacker                 _attacker;
        /// <summary>
        /// The hash of the "state" parameter is computed once per brain, so later Animator calls
        /// skip string lookups.
        /// </summary>
        private int                       _stateAnimator = Animator.StringToHash("state");
        private bool _pause;
        private bool _inMove;
        private bool _locate;
        
        public bool Alive
        {
            get; private set;
        }

        public bool Pause
        {
            set
            {
                _pause = value;
            }
        }

        public bool InMove
        {
            set
            {
                _inMove = value;
                // InMove sets the "crawl" bool at once, while the "state" integer changes only
                // when CheckMoveActity runs.
                _gameObject.GetComponent<Animator>().SetBool("crawl", value);
            }
        }

        public bool Locate
        {
            get { return _locate;}
            set
            {
                _locate = value;               
            }
        }

        /// <summary>
        /// The locator found a target: the attacker aims at it and attacks.
        /// </summary>
        public IEnemyTarget LocateTarget
        {
            set
            {
                _attacker.SetTarget(value);
                // A null target clears the attacker's target without starting an attack.
                if (value != null)
                    _attacker.Attack();
            }
        }

        public Vector3 Point
        {
            set
            {
            }
        }

        public bool Damage(float damage)
        {
            // Returns what the mortal reports. The mortal calls SetDead on the lethal hit.
            return _mortal.DoDamage(damage, SetDead);   
        }

        public void Destroy()
        {
            // Destroy only clears Alive; unlike SetDead, it does not raise OnDeath.
            Alive = false;                                                                 
        }  

        /// <summary>
        /// The mover started or stopped: the animator's state follows (1 crawling, 0 still).
        /// </summary>
        public void CheckMoveActity()
        {
            _gameObject.GetComponent<Animator>().SetInteger(_stateAnimator, _inMove ? 1 : 0);
        }
        
        public void SetSpeed(float speed)
        {
            _mover.Speed = speed;
        }

        public void Climb(bool state, float direction)
        {
            
        }
    

        /// <summary>
        /// Builds the brain of the enemy the manager holds from the parts on its object.
        /// </summary>
        public SpiderBrain(IEnemyManager manager)
        {
            _gameObject = manager.GetObject;
            // One AnimatorManager serves both the mortal part and, cast to IAttackAnimation, the
            // attacker. The cast throws if the type doesn't implement that interface.
            _animator = new AnimatorManager(_gameObject.GetComponent<Animator>());
            _mortal = _gameObject.GetComponent<IMortal>();
            _mover = _gameObject.GetComponent<IMover>();
            _walker = _gameObject.GetComponent<WalkerRandom>();
            _locator = _gameObject.GetComponent<ILocator>();
            _attacker = _gameObject.GetComponent<IAttacker>();
            Alive = true;
            _mortal.Initialize(_animator);
            // These calls read the manager's model, which EnemyManager has set before it builds
            // the brain in StartEnemy.
            _mover.Initialize(this, manager.GetModel.MovementSpeed);
            _locator.InitializeLocator(this, manager.GetModel.PlayerDetectionRadius);
            _attacker.Initialize(this, (IAttackAnimation)_animator, manager.GetModel, 0f, false);
        }

        public event System.Action OnDeath;

        public float SpeedMultiply => 1f;

        public Vector3 AgentPosition { set => _gameObject.transform.position = value; }

        /// <summary>
        /// The locator came from GetComponent, so it is a Component, and its own transform is moved
        /// rather than the enemy's.
        /// </summary>
        public Vector3 LocatorPosition { set => ((Component)_locator).transform.position = value; }

        public void MovePosition(Vector3 position) => _mover.Point = position;

        /// <summary>
        /// Copies the target's position at call time; the mover does not follow the target
        /// afterwards.
        /// </summary>
        public void SetNewTarget(Transform target) => _mover.Point = target.position;

        /// <summary>
        /// The mortal calls it on the hit that kills the spider.
        /// </summary>
        private void SetDead()
        {
            Alive = false;
            // With no subscribers, the null-conditional call skips the event.
            OnDeath?.Invoke();
        }
    }
}
