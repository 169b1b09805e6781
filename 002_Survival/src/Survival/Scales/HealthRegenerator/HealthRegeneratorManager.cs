/*
 * Tracks a health regeneration goal each frame through Zenject's ITickable. While the game runs
 * and the player lives, a timer accumulates frame time. Once the timer reaches the Regeneration
 * value times 200 seconds, the goal becomes current Hp plus 4, capped at the Hp maximum. Pausing
 * or the player's death resets the goal to current Hp and the timer to 0.
 */
using Acme.Gui.Signals;
using Observer.Interfaces;
using Survival.Controllers;
using Survival.GlobalMap.Data;
using Survival.Scales.Interfaces;
using UnityEngine;
using Zenject;

namespace Survival.Scales.HealthRegenerator
{
    public class HealthRegeneratorManager : ITickable
    {
        private readonly ICharacteristicManager _characteristicsManager;

        private readonly DefaultNamespace.Exp.ExpData _expData;

        private readonly PlayerManager _playerManager;
        private readonly PauseSettings _pauseSettings;

        private IObserverLite<PositionType> _playerPosition;

        private float _timer;
        private int _goal;
        private bool _isPause;

        private void OnPauseSettings(bool pause) =>
            _isPause = pause;

        /// <summary>
        /// Zenject calls [Inject] methods after injection, so _pauseSettings is set when the
        /// handler subscribes.
        /// </summary>
        [Inject]
        private void Listen() => _pauseSettings.OnPause += OnPauseSettings;

        private bool StartTick() =>
            !_isPause && _playerManager.Player.IsAlive;

        public void Tick()
        {
            if (!StartTick())
            {
                EndTick();
                return;
            }

            int currentHealth = _characteristicsManager.Value(CharacteristicType.Hp);

            Debug.Log(currentHealth + " / " + _goal);

            // While Hp matches the goal, the timer does not advance.
            if (currentHealth == _goal)
                return;

            // Regeneration 0.05 gives a 10-second wait; then, with Hp at 50 of 52, the goal
            // becomes 52.
            if (_timer >= _characteristicsManager.Get(CharacteristicType.Regeneration)
                               .Value * 200)
            {
                Debug.Log("DONE!");
                _timer = 0;
                currentHealth += 4;
                _goal = currentHealth < _characteristicsManager.Get(CharacteristicType.Hp).Max
                    ? currentHealth
                    : _characteristicsManager.Get(CharacteristicType.Hp).Max;
                Debug.Log("New goal: " + _goal);
            }

            _timer += Time.deltaTime;
        }

        private void EndTick()
        {
            _goal = _characteristicsManager.Value(CharacteristicType.Hp);
            _timer = 0;
        }
    }
}
