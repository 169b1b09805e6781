/*
 * Controls the burner window: it binds the burner's fuel storage to the view, refreshes the view
 * on container and redraw signals and on burner changes, and handles the burn button. Listen must
 * run before Tick or any Refresh, since it initializes the burner manager and takes its Fuel
 * storage; Unlisten undoes each subscription. A burn either spends fuel through the burner manager
 * or, when burning is refused, offers a rewarded ad whose completion grants the burner reward
 * pack. Tick keeps the projected-fuel band current while the fly value stays positive.
 */
using Acme.Gui.Interfaces;
using Survival.Windows.Panels.NewStations.Burner.FuelData;
using Survival.Widgets;
using System.Collections.Generic;
using System.Linq;
using Acme.Cloud.DataService.Interfaces;
using Containers;
using Helpers;
using Adrvertise;
using Advertising;
using Advertising.Enums;
using Statistics;
using Statistics.Signals;
using Things;
using UnityEngine;
using Zenject;

namespace Survival.Windows.Panels.NewStations.Burner
{
    public class BurnerPanelManager : IBackpack, IPanel, ITickable
    {
        public string Uid => "BurnerPanel";

        private readonly BurnerPanel _view;
        private readonly BurnerManager _burnerManager;
        private readonly UIDragItem _dragItem;
        private readonly StatisticsAdd _statisticsAdd;
        /// <summary>
        /// Last fly value read from the burner; Tick works only while it is above zero.
        /// </summary>
        private float _timer;
        private IStorage _fuel;

        public void Attach(Transform parent) =>
            EnvironmentContext.GetPanelLayer().Attach(_view.transform);

        public void Detach() =>
            EnvironmentContext.GetPanelLayer().Detach(_view.transform);

        public void Listen()
        {
            _burnerManager.Initialize();
            // Fuel is taken only after Initialize, and SetInventory and Refresh below rely on it,
            // so this order matters.
            _fuel = _burnerManager.Fuel;
            
            _burnerManager.SignalBus.Subscribe<ChangeContainer>(Refresh);
            _burnerManager.SignalBus.Subscribe<RedrawSignal>(Refresh);
            // Clicks and drags on fuel cells ignore their index and storage and just refresh.
            _view.Listen(OnBurn, (index, storage) => Refresh(), (index, storage) => Refresh(), _dragItem);
            _view.SetInventory(_fuel);
            _burnerManager.Listen(Refresh);
            
            // The burn button shows only when the burner's fuel cell count equals the fuel storage
            // length.
            _view.ShowButton(_burnerManager.GetMaxFuelCell() == _fuel.Length);
            Refresh();
        }

        private void OnBurn()
        {
            // The interstitial check fires on every press, before the burn is judged.
            _burnerManager.SignalBus.Fire<CheckCountInterstitial>();
            
            if (!_burnerManager.CanBurn())
            {
                DialogManager
                    .CreateAlertWindow()
                    .SetLocalizationText("$fly_fail")
                    .EnableAccept(() =>
                    {
                        // The ad type is switched to Time before the ad is shown.
                        _burnerManager.SignalBus.Fire(new ChangeAdvertiseType(AdvertiseType.Time));
                        // The completion callback is set before Show so it is in place when the ad
                        // ends; it applies the reward pack, saves events, refreshes and fires the
                        // badge and interstitial checks.
                        AdvertiseManager.OnToEndShow = () =>
                        {
                            EnvironmentContext.GetGlobalActionManager().Action(new BurnerActionPackReward());
                            EnvironmentContext.GetActions().Event().Save();
                            Refresh();
                            _burnerManager.SignalBus.Fire<UpdateBadgeUpgrade>();
                            _burnerManager.SignalBus.Fire<CheckCountInterstitial>();
                        };
                        AdvertiseManager.Show();
                    })
                    .Create();
            }
            else
            {
                // On success the burn is applied first and only then the animation plays.
                _burnerManager.BurnFuelWhenFly();
                _view.ShowBurnAnimation();
            }
        }

        private void SendStatistics()
        {
            _statisticsAdd.Set(new Acme.Statistics.Statistics<StatisticsType>
            {
                Content = new Content(Uid),
                CustomProperty = new StringCustomProperty("Start ZLW", 1),
                EventKey = "on_start",
                GroupKey = "zlw",
                Type = StatisticsType.Classic
            });
        }

        private void Refresh()
        {
            // Syncs the fuel storage and calls SplitEach with the player's backpack and its cell
            // before the band, timer and cells are redrawn.
            _fuel.Sync(true);
            var manager = EnvironmentContext.GetBackpackManager();
            _fuel.SplitEach(manager.Backpack, manager.BackpackCell);
            SetFuel();
            _timer = _burnerManager.GetCurrentValueFly();
            _view.RefreshInventory();
            _view.ShowButton(_burnerManager.GetMaxFuelCell() == _fuel.Length);
        }

        private void SetFuel()
        {
            // Counts fuel slots holding anything: 3 filled of a max of 5 gives a band target of
            // 0.6.
            _view.SetScore(_fuel.Query.Count(x => x.Any), _burnerManager.GetMaxFuelCell());
        }

        //---- listener

        public void Unlisten()
        {
            _view.Unlisten();
            // Mirrors Listen: each signal subscription made there is removed here.
            _burnerManager.SignalBus.Unsubscribe<ChangeContainer>(Refresh);
            _burnerManager.SignalBus.Unsubscribe<RedrawSignal>(Refresh);
            _burnerManager.Unlisten();
        }

        public void Tick()
        {
            // Once the fly value drops to zero or below, ticking stops until a Refresh reads a
            // positive value again.
            if (_timer <= 0)
            {
                return;
            }

            _view.SetFutureScore(_fuel.Query.Count(x => x.Any), _burnerManager.GetMaxFuelCell());

            // Re-read each frame, so the fly running out ends the updates on the next tick.
            _timer = _burnerManager.GetCurrentValueFly();
        }

        public List<AbstractDragCell> GetCells() =>
            _view.GetCells();
    }
}
