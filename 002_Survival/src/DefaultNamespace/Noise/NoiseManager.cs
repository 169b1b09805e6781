/*
 * Runs the noise and anxiety simulation while the state machine is in HouseGameState.
 * NoiseHappened events add noise and anxiety from NoiseSettings, and Tick lets both decay after
 * configured calm periods. AnxietyDrop switches stealth, which blocks new noise. Values reach
 * NoiseIndicatorManager only when they cross a Step-sized mark, and AnxietyMax fires once anxiety
 * hits its maximum.
 */
using System;
using System.Linq;
using DefaultNamespace.Noise.Data;
using DefaultNamespace.Noise.Indicator;
using Survival;
using Survival.Signals;
using UnityEngine;
using Zenject;

namespace DefaultNamespace.Noise
{
    public class NoiseManager : IInitializable, IDisposable, ITickable
    {
        private readonly NoiseSettings _noiseSettings;
        private readonly NoiseHappened _noiseHappened;
        private readonly AnxietyMax _anxietyMax;
        private readonly AnxietyDrop _anxietyDrop;
        private readonly NoiseIndicatorManager _indicator;
        private readonly PlayerOutRaft _playerOutRaft;

        private float _currentAnxiety = 0;
        private float _lastTimeForAnxietyUp = 0;
        private float _lastTimeForAnxietyDown = 0;
        private float _lastAnxietyBeforeIncrease = 0;
        private float _lastAnxietyBeforeDecrease = 0;

        private float _currentNoise = 0;
        private float _nextNoise = 0;
        private float _timeLastNoise = 0;
        private float _lastNoiseBeforeDecrease = 0;
        private bool _isPlayerOutRaft = false;
        private bool _isStealth = false;

        private void OnAnxietyDrop()
        { 
            var valueToReceive = _anxietyDrop.Value;
            // Compared as bytes; stealth is on only when the value equals StealthType.Stealth.
            _isStealth = valueToReceive.ToByte() == StealthType.Stealth.ToByte();
            _indicator.ShowArrows(_isStealth);

            // Hides the indicator only when anxiety is exactly 0.
            AnxietyShow();
        }

        private void OnHappened(NoiseType type)
        {
            // These events are ignored: anything outside the house, shot types, types missing from
            // NoiseUp, and anything during stealth.
            if (!IsInHouse()) return;
            if (IsShoot(type)) return;
            if (!_noiseSettings.NoiseUp.Any(x => x.Type == type)) return;
            if (_isStealth) return;

            NoiseShow();

            float noiseUp = GetNoiseUp(type);
            // Added once per event; it is not scaled by time.
            float anxietyUp = _noiseSettings.AnxietyIncreasePerSecond;

            _currentNoise += noiseUp;
            _timeLastNoise = Time.realtimeSinceStartup;
            NoiseChange();

            _currentAnxiety += anxietyUp;
            // AnxietyUp returns false at or above MaxAnxiety, so AnxietyMax fires with true on
            // every event while anxiety is capped.
            if (!AnxietyUp()) _anxietyMax.Fire(true);
        }

        private bool IsShoot(NoiseType type)
        {
            return type is NoiseType.Shoot or NoiseType.ShootSniper or NoiseType.ShootPistol or NoiseType.ShootShotgun;
        }

        private bool IsInHouse()
        {
            return StateMachine.GetCurrentType() == typeof(HouseGameState);
        }

        private float GetNoiseUp(NoiseType type)
        {
            // OnHappened checks Any first, so First finds a match; if several entries share a
            // type, the first entry's Up is used.
            return _noiseSettings.NoiseUp.First(x => x.Type == type).Up;
        }

        public void Tick()
        {
            if (IsInHouse() == false) return;
            NoiseDown();
            AnxietyDown();
        }

        private void NoiseDown()
        {
            if (_currentNoise <= 0) return;
            
            // Decay waits TimeCalmTillNoiseDown seconds of real time after the last noise;
            // realtimeSinceStartup ignores time scale.
            bool timeIsNoNoiseDownOverride = Time.realtimeSinceStartup - _timeLastNoise <
                                           _noiseSettings.TimeCalmTillNoiseDown;
            
            if (timeIsNoNoiseDownOverride) return;

            // deltaTime is scaled; with DecreaseNoisePerSecond 5 and a 0.1 s frame, noise drops by
            // 0.5 and may end slightly below zero.
            _currentNoise -= _noiseSettings.DecreaseNoisePerSecond * Time.deltaTime;
            NoiseChange();
        }

        /// <summary>
        /// Updates the indicator only when noise moves more than one Step from the last shown mark.
        /// With Step 10, going from 0 to 11 shows once and moves the mark to 10; a fall moves it down a Step.
        /// </summary>
        private void NoiseChange()
        {
            if (_nextNoise == 0)
                _nextNoise = _noiseSettings.Step;
            
            if (Mathf.Abs(_currentNoise - _lastNoiseBeforeDecrease) > _noiseSettings.Step)
            {
                var step = _currentNoise > _lastNoiseBeforeDecrease ? _noiseSettings.Step : -_noiseSettings.Step;
                _lastNoiseBeforeDecrease += step;
                _nextNoise += step;

                // Passes the raw noise, not the mark.
                _indicator.ShowNoise(_currentNoise);
                Debug.Log($"NoiseManager NoiseChange _currentNoise = {_currentNoise}");
            }
        }

        private bool AnxietyUp()
        {
            // AnxietyDown reads this time to delay decay by TimeAnxietyNoDown.
            _lastTimeForAnxietyUp = Time.realtimeSinceStartup;

            bool isNotMax = _currentAnxiety < _noiseSettings.MaxAnxiety;

            if (isNotMax == false)
            {
                _currentAnxiety = _noiseSettings.MaxAnxiety;
            }

            // Starts the mark at Step. With Step 10, anxiety must exceed 20 before the first
            // display, which moves the mark to 20.
            if (_lastAnxietyBeforeIncrease == 0)
                _lastAnxietyBeforeIncrease = _noiseSettings.Step;

            if (isNotMax && _currentAnxiety >
                _lastAnxietyBeforeIncrease + _noiseSettings.Step)
            {
                _lastAnxietyBeforeIncrease += _noiseSettings.Step;
                // With the mark at 20 and AnxietyDecreasePerSecond 2, the decrease mark becomes
                // 18.
                _lastAnxietyBeforeDecrease = _lastAnxietyBeforeIncrease - _noiseSettings.AnxietyDecreasePerSecond;

                // Sends the mark rather than the current anxiety, so the bar moves in Step-sized
                // jumps.
                _indicator.ShowAnxiety(_lastAnxietyBeforeIncrease);
            }

            return isNotMax;
        }

        private void AnxietyDown()
        {
            bool timeIsNoAnxietyDownOverride = Time.realtimeSinceStartup - _lastTimeForAnxietyUp <
                                               _noiseSettings.TimeAnxietyNoDown;
            if (timeIsNoAnxietyDownOverride) return;
            
            // Checked after the timeout, so decay stops at zero or just below it.
            if (_currentAnxiety <= 0) return;

            _currentAnxiety -= _noiseSettings.AnxietyDecreasePerSecond * Time.deltaTime;

            // Step 10, marks 20 and 18: threshold 28, so the first decay frame drops the mark to
            // 10. The next threshold is 18, which brings it to 0, and the test then stops.
            if (_lastAnxietyBeforeIncrease > 0 &&
                _currentAnxiety <= _lastAnxietyBeforeDecrease + _lastAnxietyBeforeIncrease - _noiseSettings.Step)
            {
                _lastAnxietyBeforeIncrease -= _noiseSettings.Step;

                _indicator.ShowAnxiety(_lastAnxietyBeforeIncrease);
            }
        }

        private void AnxietyShow()
        {
            _indicator.ShowIndicator(_currentAnxiety != 0);
        }

        private void NoiseShow()
        {
            _indicator.ShowIndicator(true);
        }

        /// <summary>
        /// Raft changes only toggle the arrows, as stealth does.
        /// </summary>
        private void ChangePlayerOnRaft(bool isOutRaft)
        {
            _indicator.ShowArrows(isOutRaft);
        }

        /// <summary>
        /// Each subscription here is undone in Dispose.
        /// </summary>
        public void Initialize()
        {
            _anxietyDrop.Event += OnAnxietyDrop;
            _noiseHappened.Event += OnHappened;
            _playerOutRaft.Event += ChangePlayerOnRaft;
        }

        public void Dispose()
        {
            _anxietyDrop.Event -= OnAnxietyDrop;
            _noiseHappened.Event -= OnHappened;
            _playerOutRaft.Event -= ChangePlayerOnRaft;
        }
    }
}
