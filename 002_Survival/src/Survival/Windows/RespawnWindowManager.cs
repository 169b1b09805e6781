using Acme.Analytics;
using Acme.Cloud.DataService.Interfaces;
using Acme.Utils;
using static DefaultNamespace.Survival.GameOver.ScoreItemsForGameOver;
using Survival.Controllers;
using Survival.Signals;
using Zenject;
using UnityEngine;
using Acme.Gui.Signals;
using Save.Models;
using Other;

namespace Survival.Windows {
    /// <summary>
    /// Runs the respawn window: starting a new run or resuming after a paid respawn.
    /// </summary>
    public class RespawnWindowManager : Acme.Gui.Abstractions.AbstractWindowManager {
        private readonly GameOver.RespawnWindowView _view;
        private readonly PlayerManager _playerManager;
        private readonly Loading _loading;
        private readonly AnalyticsManager _analytics;
        private readonly IDataService _dataService;

        private PlayerJson _player;
        /// <summary>
        /// Deaths counted for this session; nothing in this class changes it.
        /// </summary>
        private int _deathCount;
        private bool _isSwapped;

        public override void Listen() => _view.Listen(OnButton);

        /// <summary>
        /// The first (free) button starts a new run; a paid respawn comes back through OnPaid once paid.
        /// </summary>
        private void OnButton(int index) {
            if (index == 0)
                OnNewGame();
        }

        /// <summary>
        /// Entry point for a new game: a fresh player is saved and the world loads.
        /// </summary>
        public void OnNewGame() {
            _analytics.AddEvent("respawn_new_game");
            StartNew();
            Next();
        }

        private void Next() {
            SavePlayer();
            GoToGame();
        }

        private void StartNew() {
            // A new run: a fresh player, its old containers gone.
            _playerManager.RemoveAllContainers();
            _player = _playerManager.Create();
        }

        /// <summary>
        /// Entry point for a paid respawn: the player is saved alive and the world loads.
        /// </summary>
        public void OnPaid() {
            // A paid respawn: the same player comes back to life where the run was.
            _analytics.AddEvent("respawn_paid");
            _player = _playerManager.GetPlayerJson();
            _player.IsDie = false;
            Next();
        }

        private void SavePlayer() {
            _playerManager.SaveData(_player);
        }

        private void GoToGame() {
            _loading.LoadScene("GameScene");
        }

        /// <summary>
        /// The counts saved at game over; null when none were saved.
        /// </summary>
        public ItemsForGameOver GetItemsForGameOver() {
            return _dataService.Load<ItemsForGameOver>(SAVED_ITEMS_QUANTITY);
        }
    }
}
