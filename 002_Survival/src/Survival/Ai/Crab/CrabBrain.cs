/*
 * Runs a crab enemy's life cycle. Damage and CheckMoveActity both lead to CheckStatus. CheckStatus
 * decides Alive from the mortal and the persecutor's distance check, then records a numeric state
 * in _stateAnimator and shows, hides or teleports the crab. Pausing stops the walker, animator and
 * mover through StopState. Resuming rechecks the status.
 */
using Survival.Ai.Components;
using Survival.Ai.Components.Behaviour;
using Survival.Ai.Components.Interfaces;
using Survival.Ai.Enemy.Interfaces;
using UnityEngine;

namespace Survival.Ai.Crab
{
    public class CrabBrain : IEnemyController
    {
        private GameObject _gameObject;
        private AnimatorManager _animator;
        private IMortal      _mortal;
        private IMover     _mover;
        private WalkerRandom _walker;
        private Persecutor   _persecutor;
        private IAttacker _attackerBase;

        private int  _stateAnimator;
        public bool Alive { get; private set; }
        private bool _pause;
        private bool _inMove;
        private Vector3 _point;

        public bool Pause { set => OnPause(value); }
        public bool InMove { set => _inMove = value; }
        public Vector3 Point { set => _point = value; }
        
        /// <summary>
        /// Plays the hit animation before rechecking status, which can hide the crab. The return
        /// value is whether the mortal is dead after this hit.
        /// </summary>
        public bool Damage(float damage)
        {
            _mortal.Damage(damage);
            _animator.GetHit();
            CheckStatus();
            return _mortal.IsDeath;
        }

        public void Destroy()
        {
            _walker.Destroy();
            _persecutor.Destroy();
            _animator.Destroy();
            _mover.Destroy();
        }

        public void CheckMoveActity()
        {
            if (_pause) return;
            // When the persecutor reports aggression and the crab is not Alive, nothing happens.
            // Otherwise the status is rechecked.
            if (_persecutor.CheckAggression() && !Alive) {}
            else CheckStatus();
        }

        public void SetSpeed(float speed) { }

        public void Climb(bool state, float direction) { }

        private void CheckStatus(bool isAggression =false)
        {
            // A crab that still lives counts as not Alive when CheckDistance returns true, so it
            // is handled by the false cases below.
            Alive = _mortal.IsLife && !_persecutor.CheckDistance();
            _animator.Move = Alive;
            // Cases are tried in order. A non-Alive crab in state 1 or 4 whose mortal still lives
            // matches none of the false cases and reaches default.
            switch (Alive)
            {
                case false when _inMove:
                    // This case comes first, so a pending move wins even for a dead crab. Passing
                    // the assignment resets _inMove and selects state 2.
                    _mover.Teleport(_point);
                    StateSet(_inMove = false);
                    break;
                case false when _stateAnimator == 4 && !_mortal.IsLife:
                    return;
                case false when _stateAnimator == 1 && !_mortal.IsLife:
                    StateSet(4);
                    VisibleSetting(false);
                    break;
                // Here the mortal may still live; only the distance check made the crab not Alive.
                case false when _stateAnimator != 1 && _stateAnimator != 4:
                    StateSet(4);
                    VisibleSetting(false);
                    break;
                default:
                {
                    // CheckStatus is private and every caller passes no argument, so isAggression
                    // is false here. A visible crab moves to state 3 unless it is already there.
                    if (_stateAnimator != 2 && isAggression) StateSet(2);
                    else if (_stateAnimator != 3 && !isAggression) StateSet(3);
                    VisibleSetting();
                    break;
                }
            }
        }

        private void StateSet(bool value)
        {
            // Maps true to state 3 and false to state 2.
            _stateAnimator = value ? 3 : 2;
            if (_pause) _animator.Alarm = value;
            else if (value) _animator.GetState();
            else _animator.GetHit();
        }

        private void StateSet(int value)
        {
            _stateAnimator = value;
            switch (value)
            {
                case 0: return;
                case 4:
                    StopState();
                    // StopState leaves state 0; the crab stays in its final state 4.
                    _stateAnimator = value;
                    return;
                case 1:
                case 2:
                    _animator.GetHit();
                    return;
            }
            // Only state 3 or a value outside 0 to 4 gets here, so for 3 Alarm is set to false.
            if (_pause) _animator.Alarm = value == 2;
        }

        /// <summary>
        /// Resuming runs CheckMoveActity, which checks the crab's status again now that _pause is false.
        /// </summary>
        private void OnPause(bool value)
        {
            _pause = value;
            // Pausing stops the walker, animator and mover and leaves state 0.
            if (value) StopState();
            else CheckMoveActity();
        }

        /// <summary>
        /// Toggles all components and the GameObject together. The default argument shows the crab.
        /// </summary>
        private void VisibleSetting(bool state = true)
        {
            _walker.Active = state;
            _persecutor.Active = state;
            _attackerBase.Active = state;
            _mover.Active = state;
            _gameObject.SetActive(state);
        }

        private void StopState()
        {
            _walker.Stop();
            _animator.Pause = true;
            _mover.Stop();
            // StateSet(0) returns at once, so this only records state 0.
            StateSet(0);
        }
    }
}
