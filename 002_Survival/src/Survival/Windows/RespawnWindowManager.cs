using Acme.Analytics;
using Acme.Cloud.DataService.Abstractions;
using Acme.Cloud.DataService.Interfaces;
using Acme.Utils;
using Advertises;
using DefaultNamespace.Survival.GameOver.ScoreItemsForGameOver;
using Enums;
using Session;
using Static;
using Survival.Analytics;
using Survival.Controllers;
using Survival.Signals;
using Things.Models.Currencies;
using Zenject;
using UnityEngine;
using Acme.Gui.Models;
using Acme.Gui.Signals;
using Acme.Gui.Views.PopUps;
using Save.Models;
using Construct.Levels.Signals;
using Construct.Data;
using Acme.Gui.ViewModels;
using Other;

namespace Survival.Windows {
    /// <summary>
    /// Runs the respawn window: starting a new run or resuming after a paid respawn.
    /// </summary>
    public class RespawnWindowManager {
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

        /// <summary>
        /// Entry point for a new game; empty, so nothing is reset or saved.
        /// </summary>
        public void OnNewGame() {
        }

        private void Next() {
        }

        private void StartNew() {
        }

        /// <summary>
        /// Entry point for a paid respawn; empty, so no save or resume takes place.
        /// </summary>
        public void OnPaid() {
        }

        private void SavePlayer() {
        }

        private void GoToGame() {
        }

        /// <summary>
        /// Always returns null, so callers must handle having no game-over items.
        /// </summary>
        public ItemsForGameOver GetItemsForGameOver() {
            return default;
        }
    }
}
