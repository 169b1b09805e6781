/*
 * Runs a station's burner. It tracks the loaded burn time, holds a container of fuel items whose
 * capacity scales with the station's level, and moves selected fuel items into that container.
 * Zenject calls Initialize, which only registers InitStation with the station manager. InitStation
 * sets the instance, the level entry, the fuel container and the loaded-time entry that the other
 * members read, so none of those members may run before a station arrives. A panel calls Listen to
 * hook its refresh callback into the container and the selection manager, and Unlisten to undo
 * that; AddFuel and Fill reuse the callback that Listen stored.
 */
using System;
using System.Linq;
using Containers;
using Containers.Controllers;
using Survival.Controllers;
using Survival.Exceptions;
using Survival.Models;
using Survival.Windows.Panels.NewStations.Burner.FuelData;
using Zenject;

namespace Survival.Windows.Panels.NewStations.Burner
{
    public class BurnerManager : IInitializable
    {
        private readonly ContainersFactory _containersFactory;
        private readonly FuelSettings _fuelSettings;
        private readonly StationManager _stationManager;
        private readonly Stations _stations;
        private readonly SelectionManager _selectionManager;

        public IStorage Fuel;
        private Action _onRefresh;
        private LongEntry _fuelLoaded;
        private LongEntry _level;
        private StationInstance _instance;

        public void Initialize() {
            _stationManager.Listen(InitStation);
        }

        private void InitStation(StationInstance instance) {
            _instance = instance as StationInstance ?? throw new NullReferenceException("station type incorrecct");
            // The level entry stored under the current-level key holds a position, which
            // GetLevelCoef later uses to pick the coefficient entry.
            _level = instance.Levels[Levels.CurrentLevelUid];
            // Capacity is passed as a delegate over GetMaxFuel rather than as a fixed number, so
            // it reads the level coefficient whenever it is evaluated.
            Fuel = _containersFactory.CreateContainer(() => GetMaxFuel());

            // The first saved container entry holds the loaded burn time; AddFuel and Fill write
            // to it, and IsEmpty reads it.
            _fuelLoaded = instance.Containers[0];
            // Brings the fresh container's count up to the saved loaded value; a saved value below
            // the current count throws.
            var addFuel = instance.Containers[0].Value - Fuel.GetFutureCount();
            if (addFuel < 0)
                throw new ArgumentOutOfRangeException(nameof(addFuel), addFuel, null);
            // For example, a saved value of 30 and a fresh count of 0 put 30 fuel units into the
            // stack.
            Fuel.Find<StackContainer>().Put(_fuelSettings.Uid, (int)addFuel);
        }

        public int GetCurrentFuel() {
            return Fuel.GetFutureCount();
        }

        /// <summary>
        /// Capacity in burn time is duration per item times item capacity times the level
        /// coefficient, cast to int; for example, 10 * 5 * 1.5 = 75.
        /// </summary>
        public int GetMaxFuel() {
            var settings = _stations.StationsSettings.First(x => x.Uid == _instance.Station.Uid);
            var levelCoef = GetLevelCoef();
            return (int)(settings.DurationPerItem * settings.FuelCapacity * levelCoef);
        }

        /// <summary>
        /// The lookup takes two steps: the current-level entry gives a position, and the Levels
        /// entry stored under that position supplies the coefficient.
        /// </summary>
        private float GetLevelCoef() {
            var levelpos = _level.LevelPosition;
            var currentLevel = _instance.Levels[levelpos];
            return currentLevel.Value;
        }

        /// <summary>
        /// Adds the burn time gained by moving the selected items, which is 0 when nothing fits,
        /// then refreshes the listening panel if one is set.
        /// </summary>
        public void AddFuel() {
            _fuelLoaded.Value += AddFuelFromStorage();
            _onRefresh?.Invoke();
        }

        private long AddFuelFromStorage()
        {
            var settings = _stations.StationsSettings.First(x => x.Uid == _instance.Station.Uid);
            if (settings == null)
                throw new WrongCatalogException($"Wrong StationSettings for fuel adding: {_instance.Station.Uid}");

            var selectedItem = _selectionManager.Selected;
            var maxFeels = GetMaxToFit(selectedItem.Uid);
            // When nothing fits, the selection is dropped and no time is added, but AddFuel still
            // triggers a refresh.
            if (maxFeels == 0)
            {
                _selectionManager.Clear();
                return 0;
            }

            var fuelUid = _fuelSettings.Uid;
            // Moves maxFeels units of the selected item through the fuel-uid filter; a failed move
            // throws instead of returning 0.
            if (_selectionManager.Remove(selectedItem.Uid, maxFeels, x => x.Uid == fuelUid))
            {
                // Loaded time is duration per item times units moved; e.g. 10 * 2 = 20.
                var added = settings.DurationPerItem * maxFeels;
                return (long)added;
            }

            throw new ArgumentNullException($"We cannot load fuel {selectedItem.Uid}");
        }

        /// <summary>
        /// Gives the count left after one more burn, which goes negative when less than one burn's
        /// worth remains.
        /// </summary>
        public int GetFutureFuel() {
            return GetCurrentFuel() - _instance.Station.ResourcePerBurn;
        }

        public void BurnFuelWhenFly() {
            Fuel.Remove(_fuelSettings.Uid, _instance.Station.ResourcePerBurn);
        }

        public bool IsEmpty() {
            return _fuelLoaded.Value <= 0;
        }

        /// <summary>
        /// Takes the smaller of two limits: units the container still takes, counted in fuel cells,
        /// and units whose burn time still fits under the maximum. For example, 20 / 5 = 4 and (75
        /// - 45) / 10 = 3, so 3 units move.
        /// </summary>
        private int GetMaxToFit(string itemUid) {
            var settings = _stations.StationsSettings.First(x => x.Uid == _instance.Station.Uid);
            var left = Fuel.GetMaxCountToFit(itemUid) / settings.FuelCapacity;
            var need = (int)((GetMaxFuel() - _fuelLoaded.Value) / settings.DurationPerItem);
            return Math.Min(left, need);
        }

        public void Listen(Action onRefresh)
        {
            Fuel.Listen(onRefresh);
            _selectionManager.Listen(onRefresh,PutFilter, Filter);
            // The selection stays locked while the burner panel listens; Unlisten unlocks it.
            _selectionManager.Lock();
            // The callback runs once right away so the panel shows the current state, and it is
            // stored only afterwards for AddFuel and Fill.
            onRefresh?.Invoke();
            _onRefresh = onRefresh;
        }

        public void Unlisten() {
            Fuel.Unlisten();
            _selectionManager.Unlisten();
            _selectionManager.Unlock();
        }

        public void OnDrag(int index, IStorage storage)
        {
            _selectionManager.Drag(index, storage.Find<StackContainer>());
        }

        public void OnClick(int index, IStorage storage)
        {
            _selectionManager.Click(index, storage.Find<StackContainer>());
        }

        /// <summary>
        /// Every cell may be selected; only the put target is restricted, by PutFilter.
        /// </summary>
        private bool Filter(Containers.Models.Cell cell, int index, Containers.Controllers.CellContainer container)
        {
            return true;
        }

        /// <summary>
        /// Items may only be put into the fuel container's stack, which is matched by its uid.
        /// </summary>
        private bool PutFilter(SelectionManager.PutFilterData data)
        {
            return data.TargetContainer.Uid == Fuel.Find<StackContainer>().Uid;
        }

        /// <summary>
        /// The scene's signals the burner's panel hears and fires; how many items of fuel it holds; it
        /// burns while fuel is loaded; the time loaded; filled to the top (a video's reward).
        /// </summary>
        [Inject] public SignalBus SignalBus;

        public int GetMaxFuelCell() => _stations.StationsSettings.First(x => x.Uid == _instance.Station.Uid).FuelCapacity;

        public bool CanBurn() => !IsEmpty();

        /// <summary>
        /// Returns 0 until a station has been initialized, because _fuelLoaded is still null then.
        /// </summary>
        public float GetCurrentValueFly() => _fuelLoaded?.Value ?? 0;

        /// <summary>
        /// Sets the loaded time straight to the maximum without taking any items from storage.
        /// </summary>
        public void Fill()
        {
            _fuelLoaded.Value = GetMaxFuel();
            _onRefresh?.Invoke();
        }

        /// <summary>
        /// Marks the flight as out of fuel when none is loaded.
        /// </summary>
        public void CheckFuelLevels() => DefaultNamespace.FlyManager.IsFuelEnd = IsEmpty();
    }
}
