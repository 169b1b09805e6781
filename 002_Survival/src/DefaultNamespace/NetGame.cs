using Survival.Controllers;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// The game session: its local player's controller, on the object tagged Player.
    /// </summary>
    public class NetGame
    {
        public static NetGame Instance { get; } = new NetGame();

        private PlayerController _playerController;

        public PlayerController playerController
        {
            get
            {
                if (_playerController == null)
                {
                    var player = GameObject.FindWithTag("Player");
                    _playerController = player == null ? null : player.GetOrAddComponent<PlayerController>();
                }
                return _playerController;
            }
        }

        /// <summary>
        /// The session's analytics (kept, nothing sent) and an event of it counted by name.
        /// </summary>
        public readonly Acme.Analytics.AnalyticsManager analyticService = new Acme.Analytics.AnalyticsManager();

        public void AddAnal(string name) => analyticService.AddEvent(name);
    }
}
