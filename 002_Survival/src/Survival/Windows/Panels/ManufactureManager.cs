/*
 * Runs a station's manufacture panel: it wires the view's buttons, drop zone and the station's
 * manufacture container to handlers, and redraws the panel from the station's state. Join's
 * callback sets the station and player record when the station manager opens a manufacture, so
 * Listen must run after that. Listen subscribes to the station's storage-state event, and Unlisten
 * removes it. Choosing recipes, filtering drops and collecting all go through the shared
 * SelectionManager, whose Storages and Keys are set here before Start, TryPuts or TryTakes is
 * called. Step, called each tick, redraws time left and progress at most four times a second.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Analytics;
using Acme.Extensions;
using Acme.Gui.Interfaces;
using Acme.Gui.Signals;
using Acme.Localization.Controllers;
using Advertising.Enums;
using Containers;
using Containers.Controllers;
using Containers.Models;
using DefaultNamespace;
using Save;
using Save.Models;
using Spreadsheets;
using Spreadsheets.Stepables;
using Statistics.Signals;
using Survival.Controllers;
using Survival.Enums;
using Survival.Models;
using Survival.Pages;
using Survival.Views.Panels;
using Survival.Widgets;
using UnityEngine;

namespace Survival.Windows.Panels
{
    public partial class ManufactureManager : IBackpack, IPanel, IStepable
    {
        public class Transitions
        {
            public readonly OpenSignal<AlertPopupManager, string> Alert;
        }

        private readonly UIManufacturePanel _view;
        private readonly SelectionManager _selection;
        private readonly AdvertiseShow _advertise;
        private readonly StationManager _stations;
        private readonly StackContainer _container;
        private readonly LocalizationManager _localization;
        private readonly UIDragItem _dragItem;
        private readonly AnalyticsManager _analytics;
        private readonly Transitions _transitions;
        private readonly StatisticsInc _statisticsInc;
        private readonly ProcessesManager _processesManager;
        private PlayerJson _player;
        private StationInstance _instance;
        private StationInstance.StoragesStateEnum _outputStorageState;
        private Dictionary<string, long> _boostTimeDictionary;
        private long _seconds;
        private bool _isAdvEnable;
        /// <summary>
        /// Real time of the last redraw done by Step; zero or below means Step has not run yet.
        /// </summary>
        private float _lastTime;
		
        public string Uid
        {
            // Null until Join's callback has received a station.
            get { return _instance?.Uid; }
        }

        private static bool HasInternet
        {
            get
            {
                // Unity's reachability only reports a carrier or local network, not whether any
                // server answers.
                return Application.internetReachability != NetworkReachability.NotReachable;
            }
        }

        public void Attach(Transform parent)
        {
            _view.SetActive(true);
        }

        public void Detach()
        {
            _view.SetActive(false);
        }

        public void Listen()
        {
            // Re-fetches the station by Uid so the panel uses the manager's current instance; if
            // none is found, the one from Join is kept.
            var instance = _stations.FindInstance(_instance.Uid);
            if (instance != null)
                _instance = instance;

            // Added with += on each call, so each Listen needs a matching Unlisten or the handler
            // runs more than once.
            _instance.OnStoregesState += InstanceOnOnStoregesState;

            var characteristic = new Dictionary<string, float>();
            var param = new Dictionary<StorageUser.Type, CellContainer> {{StorageUser.Type.Manufacture, _container}};

            // A station without a chain is treated as being on process 0.
            var number = _instance.Description.Chain == null ? 0 : _instance.ProcessIndex;
            _player.Processes._result.TryGetValue(_instance.Uid, out var pr);

            // Making counts as running only when this station has a process record, is on its last
            // process, and the record's timer is above zero; e.g. with 3 processes, ProcessIndex 2
            // and Timer 5, start is true. IsCooking repeats this test.
            var  start = pr != null && number == _instance.Processes.Count - 1 && pr.Timer > 0;
            if (start)
            {
                var process = _instance.Processes[number];
                // Time is shown as a rate: a process Time of 4 gives 0.25.
                characteristic.Add("Time", 1f / process.Time);
                characteristic.Add("Perform", 1);
                characteristic.Add("Upgrade quality", process.Coefficient.Percent);
                // While making runs, dragging and the Take button are off, so the station's
                // contents cannot be taken out.
                _dragItem.Enable = false;
                _view.Take.gameObject.SetActive(false);
            }
            else
            {
                _dragItem.Enable = true;
                _view.Take.gameObject.SetActive(true);
            }

            _container.OnClick = OnClick;
            _container.OnDrag = OnDrag;
            

            _view.RecieptsButtons.OnSelect = OnRecieptSelect;
            _view.Collect.OnClick = OnCollect;
            _view.Cook.OnClick = OnSpeedUp;
            _view.Recipes.OnClick = OnRecipes;
            
            _view.Drop.OnDrop = PutFilter;
            _view.Drop.OnFilter = FilterClick;

            // UpdateProcess ignores its argument and reads the station itself, so a null record is
            // harmless here.
            UpdateProcess(pr);
            // The characteristics are empty unless making is running.
            _view.Fill(param, null, characteristic);
        }

        public void Unlisten()
        {
            _instance.OnStoregesState -= InstanceOnOnStoregesState;
            _container.OnClick = null;
            _container.OnDrag = null;
        }

        private void InstanceOnOnStoregesState(StationInstance.StoragesStateEnum storagesStateEnum)
        {
            // The new state is kept, then the container is redrawn.
            _outputStorageState = storagesStateEnum;
            Refresh();
        }

        private void OnRecieptSelect(int index)
        {
            // A null recipe at that index clears the selection by taking with no recipe, then
            // redraws.
            var recipe = _instance.Recipes[index];
            if (recipe == null)
            {
                _selection.TryTakes(_instance, null);
                Refresh();
                return;
            }

            var storageType = _selection.FindStorage(_instance);
            // If no storage is found for the station, no selection is started.
            if (storageType == null)
            {
                return;
            }

            var storage = _player.CellContainers.Find(storageType.Value);
            // Checks the storage for enough ingredients for one batch, giving one or more
            // candidate ingredient sets.
            var source = recipe.Checks(storage, 1L);
            Debug.Log("OnRecieptSelect -> " + recipe.Output);
            
            var stockIngredientItemSet = source as StockIngredientItemSet[] ?? source.ToArray();
            // A set is picked only when there is exactly one, or when none has Lack 0; e.g. two
            // sets where one lacks nothing gives null, and the selection then starts with its
            // earlier storages and keys.
            var choose = stockIngredientItemSet.Length == 1 || !stockIngredientItemSet.Any(a => a.Lack == 0) ? stockIngredientItemSet.FirstOrDefault() : null;
            
             Debug.Log("For ingredients " + recipe.Ingredients.Select(x => x.Key).MergeLines());
             Debug.Log("Selection found " + choose?.Ingredients.Keys.MergeLines());
             Debug.Log("============================== " );
             
             if (choose != null)
            {
                Debug.Log("will be " + choose.Ingredients.Keys.MergeLines());
                _selection.Storages = new[] {storageType.Value};
                // Every chosen key maps to true, which is what SetFilter looks up.
                _selection.Keys = choose.Keys.ToDictionary(e => e, e => true);
            }

            // Starts Take mode, with PutFilter judging drops and SetFilter judging the player's
            // cells.
            _selection.Start(StationProcessors.Take, PutFilter, SetFilter);
        }

        private bool PutFilter(SelectionManager.PutFilterData data)
        {
            // Only an item that is some recipe's Input is taken further; any other makes the
            // method return false without touching filters.
            var matches = _instance.Recipes.Any(recipe => recipe.Input.Key == data.Item.Key);
            var choose  = false;
            if (matches)
            {
                // Old filters are dropped before new keys are worked out.
                _container.DropFilters();

                // Builds one ingredient set per recipe against the container's cells, grouped by
                // EmptyCount, keeping the first set for each count.
                var stockIngredientItemSet = _instance.Recipes.Select(r => new StockIngredientItemSet(_container.Cells.ToList(), r.Ingredients)).GroupBy(a => a.EmptyCount).ToDictionary(g => g.Key, g => g.First());
                // Picks the highest EmptyCount; e.g. recipes giving 1, 3 and 3 select the first
                // recipe with 3. Recipes is not empty here, since matches was true.
                var result = stockIngredientItemSet.Max(a => a.Key);
                stockIngredientItemSet.TryGetValue(result, out StockIngredientItemSet value);
                if (value == null)
                {
                    _selection.Storages = new[] {data.Type};
                    data.Storage.Keys    = new [] {data.Item.Key};
                    choose = true;
                }
                else
                if (!value.Completed)
                {
                 //добавляем нужные ингредиенты в сторедж
                    _selection.Storages = new[] {data.Type};
                    // An unfinished set limits the storage to that set's keys.
                    data.Storage.Keys    = value.Keys.ToArray();


                    choose = true;
                }

                // Each job view is rebalanced against the container after the filter change.
                _view.View.Jobs.ForEach(job =>
                {
                    TargetsManager.RebalanceManufacture(job.gameObject, _container);
                });
                

            }
            return choose;
        }

        private bool FilterClick(Cell cell, int index, CellContainer storage)
        {
            
            if (!_selection.IsSet)
            {
                // With no selection, a put is tried only if the storage has an empty cell or one
                // marked Choose.
                var cell1 = storage.Cells.FirstOrDefault(f => f.Empty ? true : f.Choose);
                if (cell1 != null) 
                    _selection.TryPuts(_instance, StorageUser.Type.Manufacture, index);

            }
            else
            {
               _selection.TryPuts(_instance, StorageUser.Type.Manufacture, index);
            }

            // Returns true whether or not a put was tried.
            return true;
        }

        private void OnCollect()
        {
            var building = _instance.Description.Building;
            // Statistics are sent only for a building with an ad icon whose cooking timer is
            // beyond FirstTimer.
            if (building.AdIcon != null)
            {
                if (building.CoocTimer > ManufacturingTimeEnum.FirstTimer)
                {
                    this._statisticsInc.ClickItem(StatisticsInc.ItemMenuEnum.CollectResult, Constants.Mefs.Map(building.CoocTimer), _analytics.AnalyticsEvents.ResultCollect, new SimpleParameter(SelectionManager.ParameterName, _instance.Description.Building.Key));
                }
            }
            _selection.Storages = new[] {StorageUser.Type.Inventory};
            _selection.Storages = new[] { StorageUser.Type.Storage0, StorageUser.Type.Storage1 };
            // Takes the station's output, with no recipe, into the storages set just above.
            _selection.TryTakes(_instance, null);
        }

        private void OnRecipes()
        {
            PanelsSequence _panelsSequence = _player.Instance<PanelsSequence>(null);
            // With no station, the current panel's model is used if it is a station.
            var station = _instance ?? (_panelsSequence.Current.Model as StationInstance);
            _panelsSequence.MapStation(station, new FindStationEventArgs(new Vector3(), Vector3.zero, station));
            // Maps the station in the panel sequence, then opens the stations panel.
            _panelsSequence.FindPanel<StationsPanel>(null);
            
        }

        private bool DropInputContainer()
        {
            Debug.Log("DropInputContainer");
            // Empties the drop zone's cells and redraws, returning true; returns false if there is
            // no drop zone or it has no cell controller.
            if (this._view.Drop != null)
            {
                SmartCellsController smartCellsController = this._view.Drop.Empty;
                bool send = smartCellsController != null;
                if (send)
                {
                    smartCellsController.Empty();
                    this.Refresh();
                    return true;
                }
            }
            return false;
        }

        private bool IsCooking()
        {
            // When no key matches, FirstOrDefault gives the default pair, whose Value is null, so
            // processJson is null and the result false.
            KeyValuePair<string, ProcessJson>? processEntry = this._player.Processes._result
                .FirstOrDefault((KeyValuePair<string, ProcessJson> d) => d.Key == this._instance.Uid);
            ProcessJson processJson = (processEntry != null) ? processEntry.GetValueOrDefault().Value : null;
            int processIndex = (this._instance.Description.Chain != null) ? this._instance.ProcessIndex : 0;
            return processJson != null && processIndex == this._instance.Processes.Count - 1 && processJson.Timer > 0.0f;
        }

        private void Refresh()
        {
            // Redraws only the manufacture container, passing no characteristics, so those shown
            // by Listen are not refilled.
            this._view.Fill(new Dictionary<StorageUser.Type, CellContainer>
            {
                {
                    StorageUser.Type.Manufacture,
                    this._container
                }
            }, null, null);
        }

        public bool IsPaused
        {
            get
            {
                // This panel never pauses its own stepping.
                return false;
            }
        }
        
        
        public void Step()
        {
            float realtimeSinceStartup = Time.realtimeSinceStartup;
            // The first Step only seeds the clock.
            if (this._lastTime <= 0f)
            {
                this._lastTime = realtimeSinceStartup;
            }
            // Throttles redraws to every 0.25 s of real time; e.g. last 10.0, now 10.3 redraws,
            // now 10.2 does not. Real time ignores Unity's time scale.
            if (realtimeSinceStartup - this._lastTime >= 0.25f)
            {
                this.UpdateProcess(null);
                this._lastTime = realtimeSinceStartup;
            }
        }

        private void OnClick(int index, IStorage storage)
        {
            this.UpdateProcess(storage);
        }

        private void OnDrag(int index, IStorage storage)
        {
            this.UpdateProcess(null);
        }

        private void OnSpeedUp()
        {
            // Without an ad service, the button does nothing.
            if (_advertise != null)
                _advertise.ShowVideo("manufacture_speed_up", OnCompleteVideo);
        }

        private void OnCompleteVideo(Result result)
        {
            // A video watched to its end makes what the station is making at once.
            if (result != Result.Success || _instance == null)
                return;
            // Adds the remaining estimated time, which brings the making to its end.
            _instance.AddTime(_instance.Manufacture.Estimated);
            Refresh();
        }
        

        /// <summary>
        /// A cell of the player's may be chosen when its thing is of the keys chosen (any, while none are).
        /// </summary>
        private bool SetFilter(Cell cell, int index, CellContainer storage) =>
            !_selection.IsSet || !cell.IsEmpty() && _selection.Keys.TryGetValue(cell.Thing.Uid, out var chosen) && chosen;

        /// <summary>
        /// Redraws the station's making (its time left and how far it is), whatever asked for it (a process
        /// record, a storage clicked, the clock).
        /// </summary>
        private void UpdateProcess(object source)
        {
            // Nothing is drawn before Join's callback has set a station.
            if (_instance != null)
                _view.Set(_instance.Manufacture.Estimated, _instance.Manufacture.Percentage);
        }

        /// <summary>
        /// Joined as the stations' manager hands it the manufacture opened: the station, and the player's
        /// record (its processes, its inventory).
        /// </summary>
        [Zenject.Inject]
        private void Join(StationManager stations, PlayerManager players, Survival.Drag.PlayerBackpacks.PlayerBackpacksManager backpacks) =>
            stations.OnOpenManufacture = instance =>
            {
                // Runs on every open, so the panel follows the last station opened.
                _instance = instance;
                // If the manager has no player record, an empty one is used.
                _player = players.GetPlayerJson() ?? new PlayerJson();
                // The record's Inventory slot is replaced with the backpack container, so
                // selections that use Inventory work on the backpack.
                _player.CellContainers[StorageUser.Type.Inventory] = backpacks.PlayerContainer;
            };
    }
}
