/*
 * Drives an enemy view's health-regeneration timing and its death sequence on top of DamageView.
 * RestoreHP stores a duration and a callback, and LateUpdate polls them every frame against the
 * end-game timer. StartDieAnimation fires an animator trigger. After the delay it turns off the
 * raycast caster, drops the enemy marker, runs OnDie (which also stops regeneration) and finally
 * runs the caller's callback. Start builds a pulsing marker at the position the enemy has when
 * Start runs.
 */
using DamageSystem;
using Debugging;
using Markers.Models;
using System;
using Acme.Utils;
using Installers;
using Survival.Views;
using Survival.Widgets.UI.Controll;
using UnityEngine;
using Zenject;
using Action = System.Action;

namespace Survival.Ai.Enemy
{
    public class BaseDamageableView : DamageView
    {
        [Inject] protected GameTimer _gameTimer;
        [Inject] protected EndGameTimer _endGameTimer;

        /// <summary>
        /// Regeneration state: the duration and start time are in _endGameTimer.DeltaTime units,
        /// and a null _restoreHP means no regeneration is running.
        /// </summary>
        protected float _timeForRestoreHP;
        protected Action<bool> _restoreHP;
        protected float _startTimeRestoreHP;
        protected Marker _markerForEnemy;
        /// <summary>
        /// Instance id recorded by StartDieAnimation; OnEndDieAnimation checks it before finishing
        /// off the body.
        /// </summary>
        protected int _idDie;
        private Action _dieAnimation;
        protected UIGameWorldRaycast _caster;
        private bool _isListen;

        /// <summary> Прогнать после смерти. </summary>
        public virtual void OnDie()
        {
            StopRestoreHP();
            base.OnDie();
        }

        /// <summary> Создать маркер для врага. </summary>
        public virtual void CreateEnemyMarker(bool pulse)
        {
            _markerForEnemy = new Marker
            {
                Uid = "enemy" + gameObject.GetInstanceID(),
                Position = transform.position,
                IsPulse = pulse
            };
        }

        public void DestroyEnemyMarker()
        {
            this.DestroyMarker(_markerForEnemy);
            _markerForEnemy = null;
        }

        public void RestoreHP(float timeForRestoreToFull, Action<bool> restore)
        {
            try
            {
                _timeForRestoreHP = timeForRestoreToFull;
                _restoreHP = restore;
                // A second call resets the start time, so the full duration begins again.
                _startTimeRestoreHP = _endGameTimer.DeltaTime;
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        public void StopRestoreHP()
        {
            _restoreHP = null;
        }

        protected void LateUpdate()
        {
            try
            {
                if (_restoreHP == null)
                {
                    return;
                }

                // Example: started at 10 with a duration of 5, frames up to 15 pass false and
                // later frames pass true. The callback stays set, so it keeps getting true every
                // frame until StopRestoreHP or OnDie clears it.
                if (_endGameTimer.DeltaTime > _startTimeRestoreHP + _timeForRestoreHP)
                {
                    _restoreHP.Invoke(true);
                    return;
                }

                _restoreHP.Invoke(false);
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        /// <summary>
        /// Plays the death by its trigger; after the delay the body is done with (its marker goes,
        /// then endAnimation).
        /// </summary>
        public void StartDieAnimation(string uid, float delay, Action endAnimation = null)
        {
            // Calling again before the delay ends replaces the callback, so any pending end runs
            // the latest one.
            _dieAnimation = endAnimation;
            _idDie = gameObject.GetInstanceID();
            if (TryGetComponent<Animator>(out var animator))
                animator.SetTrigger(uid);
            Other.DelayExtensions.DelayMethod(this, delay, () => OnEndDieAnimation(_idDie));
        }

        private void Start()
        {
            try
            {
                _isListen = false;

                CreateEnemyMarker(true);
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private void OnDisable()
        {
            try
            {
                _ = TryGetComponent<Animator>(out var animator);
                if (animator != null)
                {
                    // With this false, Unity resets the animator's state on disable, so a
                    // re-enabled body starts its controller from the default state.
                    animator.keepAnimatorControllerStateOnDisable = false;
                }

                if (_isListen == true)
                {
                    _caster?.OffAll();
                }
            }
            catch (Exception e)
            {
                throw new DefaultCodeException(e);
            }
        }

        private void OnEndDieAnimation(int index)
        {
            if (index != gameObject.GetInstanceID())
            {
                return;
            }

            // Unlike OnDisable, this call has no null check, so _caster must be set by the time
            // the delay ends.
            _caster.OffAll();
            this.DestroyMarker(_markerForEnemy);
            OnDie();
            _dieAnimation?.Invoke();
        }
    }
}
