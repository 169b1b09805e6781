using Survival.Models;
using UnityEngine;
using Zenject;

namespace Installers
{
    /// <summary>
    /// Heals the player with time: health regains its settings' RegenerateValue every
    /// RegeneratePeriod seconds, up to its maximum, while the player lives.
    /// </summary>
    public class PlayerHeal : ITickable
    {
        [Inject] private PlayerStatus _status;
        private float _timer;

        public void Tick()
        {
            var health = _status.Health;
            if (_status.Dead || health.RegeneratePeriod <= 0 || health.Value >= health.Maximum)
            {
                _timer = 0;
                return;
            }
            _timer += Time.deltaTime;
            if (_timer < health.RegeneratePeriod)
                return;
            _timer -= health.RegeneratePeriod;
            health.SetValue(Mathf.Min(health.Maximum, health.Value + health.Regenerate));
        }
    }
}
