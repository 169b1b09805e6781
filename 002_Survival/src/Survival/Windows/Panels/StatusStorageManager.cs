/*
 * Manages a station's status storage panel. It shows the station, upgrades it with items from a
 * stack container, and turns on health regeneration after a watched advert. The station instance
 * arrives through the callback set in Join. Attach needs that instance, because it copies the
 * instance's level into _currentLevel, which every upgrade lookup uses. Listen wires the view's
 * upgrade and video buttons and Unlisten removes them; an upgrade runs OnUpgrade, then the
 * ingredient check, then OnEnough.
 */
using System;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Advertising.Enums;
using AdvancedShop.Offers.Things.TryRemove;
using DefaultNamespace;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Scales.Interfaces;
using Survival.Models;
using Survival.Views.UIPanels;
using Things.Models;
using UnityEngine;
using Zenject;
using Containers.Controllers;
using System.Linq;
using Acme.Analytics;

namespace Survival.Windows.Panels
{
    public class StatusStorageManager : IBackpack, IPanel
    {
        private readonly UIStatusStoragePanel _view;
        private readonly StationManager _stationManager;
        private readonly HealthRegenerationSettings _healthRegenerationSettings;
        private readonly AdvertiseShow _advertise;
        private readonly AnalyticsManager _analytics;
        private readonly TryRemoveItems _removeItems;
        private readonly StatisticsAdd _statisticsAdd;
        private readonly Transitions _transitions;
        private readonly LocalizationManager _localization;
        private readonly Items _items;

        private readonly StackContainer _container;
        private readonly PlayerStatus _playerStatus;
        private readonly ICharacteristicManager _characteristicsManager;
        private StationInstance _instance;
        private int _currentLevel;
        private string _currentStatus;

        /// <summary>
        /// Null until a station instance has been handed over.
        /// </summary>
        public string Uid => _instance?.Station.Uid;

        public void Attach(Transform parent)
        {
            _view.transform.SetParent(parent);
            // Copies the level so that upgrade lookups target the level after this one.
            _currentLevel = _instance.Level;
            Show();
        }

        public void Detach()
        {
            _view.Hide();
        }

        public void Listen()
        {
            _stationManager.Unlisten();
            _view.Listen(OnUpgrade, OnVideoHealth);
            _advertise.AddButton(OnVideoHealth);
        }
        

        private void OnVideoHealth() {
            _advertise.On(OnVideoHealthCompleted);
        }

        /// <summary>
        /// Closed and Failed results unsubscribe this handler, and Failed also reports no internet.
        /// Any other non-success result returns while still subscribed, and only a success turns
        /// regeneration on.
        /// </summary>
        private void OnVideoHealthCompleted(Result result)
        {
            if (result == Result.Closed) {
                _advertise.Off(OnVideoHealthCompleted);
                return;
            }
            if (result == Result.Failed) {
                _advertise.Off(OnVideoHealthCompleted);
                _analytics.SendNoInternet();
                return;
            }
            if (result != Result.Succesed) {
                return;
            }
            _advertise.Off(OnVideoHealthCompleted);
            // A successful advert enables regeneration; the button state mirrors the new value.
            _healthRegenerationSettings.IsActive = true;
            _advertise.SetButtonActive(_healthRegenerationSettings.IsActive);
        }

        public void Unlisten()
        {
            _view.Unlisten();
            _advertise.RemoveButton();
        }

        private void Show()
        {
            // Hands the view's SetInstance to the station manager as its listener.
            _stationManager.Listen(_view.SetInstance);
            _removeItems.TryRemoveAll();
        }

        private void OnUpgrade()
        {
            // At the top level no upgrade exists for the next level: there is nothing to upgrade to.
            if (!_instance.Station.Upgrades.Any(x => x.Level == _currentLevel + 1))
            {
                return;
            }
            if (IsEnoughIngredients())
            {
                OnEnough();
            }
            else
            {
                _transitions.Alert.Open(_localization.GetValue("Survival_Incorrect_Resources"));
            }
        }

        private void OnEnough()
        {
            // The container stays locked while items are removed and the level rises; it is
            // re-initialized before unlocking, and then the view is redrawn with the new level.
            _container.Lock();
            RemoveIngredients();
            LevelUp();
            _container.Init();
            _container.Unlock();
            _view.SetInstance(_instance);
        }

        private bool IsEnoughIngredients()
        {
            // Requirements come from the upgrade for the next level, which OnUpgrade has found.
            var steps = _instance.Station.Upgrades.First(x => x.Level == _currentLevel + 1).Steps;
            // True only if every step's count is present; for example, steps of wood 3 and stone 2
            // against a container with wood 5 and stone 1 give false.
            return steps.All(step => _container.IsEnough(x => x.Uid == step.Uid, step.Count));
        }

        private void RemoveIngredients()
        {
            // Finds the same next-level upgrade as the check, so this must run before LevelUp
            // changes _currentLevel.
            var steps = _instance.Station.Upgrades.First(x => x.Level == _currentLevel + 1).Steps;
            foreach (var step in steps)
            {
                _container.Remove(step.Uid, step.Count);
            }
        }

        private void LevelUp()
        {
            // The bonus under the current-level key supplies the value passed to the level
            // subscriber; First throws if no bonus matches.
            var upgrade = _instance.Bonuses.First(x => x.Uid == Levels.CurrentLevelUid);
            _instance.LevelSubscriber.LevelUp(upgrade.Value);
            // Re-reads the level so later lookups move up with it; for example, if the level rises
            // from 2 to 3, the next upgrade looked up is level 4.
            _currentLevel = _instance.Level;
        }

        public class Transitions
        {
            /// <summary>
            /// Opened with a localized message when the ingredients fall short.
            /// </summary>
            public readonly OpenSignal<AlertPopupManager, string> Alert;
        }

        /// <summary>
        /// Joined as the stations' manager hands it the status storage opened.
        /// </summary>
        [Inject]
        private void Join(StationManager stations) => stations.OnOpenStatusStorage = instance => _instance = instance;
    }
}
