using System;
using System.Collections.Generic;
using System.Linq;
using Acme.Analytics;
using Containers;
using Containers.Models;
using DefaultNamespace;
using DG.Tweening;
using Manufactures;
using Spreadsheets.Time;
using Statistics.Signals;
using Survival.Controllers.Processes;
using Survival.Signals;
using DefaultNamespace.Survival.SequenceStation;
using Things.Models;
using UnityEngine;
using Zenject;
using Debug = UnityEngine.Debug;
using Random = UnityEngine.Random;

namespace Survival.Models
{
    public class StationInstance
    {
        /// <summary>
        /// Storage summary for the station. None is the default value, so it is the state before
        /// anything has been set.
        /// </summary>
        public enum StoragesStateEnum
        {
            None,
            Empty,
            FilledOut,
            OutputCellsFull
        }


        /// <summary>
        /// These are not readonly, unlike the other station fields.
        /// </summary>
        private bool _isStart;

        private int _calculateSteps;
        public readonly string Uid;

        private readonly Station _station;

        public readonly IStorage StorageInput;
        public readonly IStorage StorageOutput;

        /// <summary>
        /// Numeric entries of the station. _timestamp and _currentReciept hold single entries of
        /// the same type.
        /// </summary>
        public readonly LongEntry[] Data;
        public readonly StringEntry[] StringData;

        private readonly AnalyticsManager _analitics;
        private readonly StatisticsAdd _statisticsAdd;

        private readonly ProcessesWindowsStarter _processesStarter;

        private readonly AddItemGroup _addItem;

        private readonly LongEntry _timestamp;

        private readonly LongEntry _currentReciept;

        private readonly BaseTimeProvider _timeProvider;

        public readonly IManufacture Manufacture;

        public readonly Heat Heat;

        private StoragesStateEnum _storageState;

        /// <summary>
        /// Listeners receive a StoragesStateEnum value.
        /// </summary>
        public event Action<StoragesStateEnum> OnStoregesState;

        public string Name => _station.Uid;
        public string Kind => _station.Kind;

        public StationRecipe[] Recipes => _station.Recipes;

        public StationUpgrade[] Upgrades => _station.Upgrades;

        public int[] Costs => _station.SlotCosts;

        public int CalculateSteps => _calculateSteps;

        /// <summary>
        /// Only this class can change the state; outside code can only read it.
        /// </summary>
        public StoragesStateEnum StoragesState
        {
            get
            {
                return _storageState;
            }
            private set
            {
                _storageState = value;
            }
        }

        /// <summary>
        /// What the lost constructor did after taking its values: the production works on the
        /// storages' cells with the saved recipe and progress, and the station hears its storages.
        /// </summary>
        [Inject]
        private void Listen()
        {
            Manufacture.Input = StorageInput.Cells;
            Manufacture.Output = StorageOutput.Cells;
            Manufacture.Progress = Array.Find(Data, x => x.Key == nameof(Manufacture.Progress)) ?? new LongEntry { Key = nameof(Manufacture.Progress) };
            SetReciept();
            StorageInput.Listen(OnPutItem);
            StorageOutput.Listen(OnPutItem);
            CheckFill();
            Event.Listen(OnEvent);
        }

        private void OnPutItem()
        {
            _calculateSteps = Manufacture.CalculateSteps();
            CheckFill();
        }

        public void Unlisten()
        {
            StorageInput.Unlisten(OnPutItem);
            StorageOutput.Unlisten(OnPutItem);
        }

        private void CheckFill()
        {
            CheckStorages(StorageInput, StorageOutput);
        }

        /// <summary>
        /// The input's items go back to the player and the input is emptied.
        /// </summary>
        private void ReturnItemsToBackPack()
        {
            var sender = _addItem.Sender();
            foreach (var cell in StorageInput.Cells)
            {
                if (cell.IsEmpty())
                    continue;
                sender.AddItem(cell.Thing.Uid, cell.Quantity);
                cell.Reset();
            }
            sender.Send();
            StorageInput.Fire();
        }

        public void OnCraft(string uid, int amount)
        {
            _statisticsAdd.Dispatch(uid, amount);
        }

        public void SetReciept()
        {
            var index = (int)_currentReciept.Value;
            Manufacture.Recipe = index >= 0 && index < Recipes.Length ? Recipes[index] : null;
        }

        private void CheckStorages(params IStorage[] storages)
        {
            var state = IsEmptyStorages(storages);
            if (state == StoragesState)
                return;
            StoragesState = state;
            OnStoregesState?.Invoke(state);
        }

        /// <summary>
        /// The storages to check are passed as params, so callers can pass any number, including
        /// none. In that case the result stays Empty, the starting value.
        /// </summary>
        public StoragesStateEnum IsEmptyStorages(params IStorage[] storages)
        {
            var storagesState = StoragesStateEnum.Empty;
            foreach (var storage in storages)
                if (Array.Exists(storage.Cells, x => !x.IsEmpty()))
                    storagesState = StoragesStateEnum.FilledOut;
            return storagesState;
        }

        /// <summary>
        /// Runs the production for the whole seconds since the last refresh (timestamps in ms).
        /// </summary>
        public void Refresh(long timestamp)
        {
            if (_timestamp.Value == 0)
                _timestamp.Value = timestamp;
            var delta = (int)((timestamp - _timestamp.Value) / 1000);
            if (delta <= 0)
                return;
            _timestamp.Value += delta * 1000L;
            Execute(delta);
        }
        
        public void SetRecipe(int index)
        {
            _currentReciept.Value = index;
            SetReciept();
            Manufacture.Reset();
            _calculateSteps = Manufacture.CalculateSteps();
        }

        private void Execute(int delta)
        {
            Upgrading(delta);
            var made = Manufacture.Execute(delta);
            _calculateSteps = Manufacture.CalculateSteps();
            if (made > 0)
                OnCraft(Manufacture.Recipe.Uid, made);
            StorageInput.Fire();
            StorageOutput.Fire();
        }

        /// <summary>
        /// Speeds the production up by that many seconds.
        /// </summary>
        public void AddTime(long time)
        {
            Execute((int)time);
        }

        /// <summary>
        /// indexCell picks one cell. GetAmountCells gives the number of cells.
        /// </summary>
        public long GetTime(int indexCell)
        {
            return _timestamp.Value + GetRemainingTimeInSeconds(indexCell) * 1000;
        }

        public int GetAmountCells()
        {
            return StorageOutput.Length;
        }

        /// <summary>
        /// The result is a long number of seconds, so large totals do not overflow an int.
        /// </summary>
        public long GetRemainingTimeInSeconds(int indexCell)
        {
            var time = Manufacture.Estimated + indexCell * (long)Manufacture.Duration;
            
            return time;
        }

        public string GetItemInOutput(int index)
        {
            return StorageOutput.Cells[index].Thing?.Uid ?? string.Empty;
        }

        /// <summary>
        /// The station's process as the processes count it: the time left (ms) to make what its input
        /// allows, from when (ms), and whether it runs (1) or not (0).
        /// </summary>
        public ProcessSummary Summary
        {
            get
            {
                var running = Manufacture.RecipeIsActual();
                var left = running ? (Manufacture.Estimated + (Manufacture.CalculateSteps() - 1L) * Manufacture.Duration) * 1000 : 0;
                return new ProcessSummary
                {
                    Durations = new[] { new LongEntry(left) },
                    Timestamps = new[] { new LongEntry(_timestamp.Value) },
                    States = new[] { new LongEntry(running ? 1 : 0) }
                };
            }
        }

        /// <summary>
        /// Nothing in its storages.
        /// </summary>
        public bool IsEmpty => IsEmptyStorages(StorageInput, StorageOutput) == StoragesStateEnum.Empty;

        /// <summary>
        /// The time left for its first output cell.
        /// </summary>
        public int hours => (int)(GetRemainingTimeInSeconds(0) / 3600);
        public int minutes => (int)(GetRemainingTimeInSeconds(0) / 60 % 60);
        public int seconds => (int)(GetRemainingTimeInSeconds(0) % 60);

        /// <summary>
        /// An entry per output cell (at least five): when its production starts and how long it
        /// takes (ms); zero while the recipe doesn't run.
        /// </summary>
        public LongEntry[] StationCells
        {
            get
            {
                var cells = new LongEntry[Math.Max(5, GetAmountCells())];
                var running = Manufacture.RecipeIsActual();
                for (var i = 0; i < cells.Length; i++)
                    cells[i] = running && i < GetAmountCells() ? new LongEntry { current = GetTime(i) - Manufacture.Duration * 1000L, max = Manufacture.Duration * 1000L } : new LongEntry();
                return cells;
            }
        }

        /// <summary>
        /// The station's entries as a list (entries added here, as an upgrade's, stay in it), its
        /// upgrades, its events by name (the upgrade run: its uid, 1 to have it done at once) and the
        /// messages of what runs in it.
        /// </summary>
        public List<LongEntry> LongEntries => _longEntries ??= new List<LongEntry>(Data);
        private List<LongEntry> _longEntries;

        public List<StationUpgrade> Upgrade => new List<StationUpgrade>(Upgrades ?? new StationUpgrade[0]);

        public readonly StationEvent Event = new StationEvent();

        public readonly List<string> Messages = new List<string>();

        public class StationEvent : Signal<string, string, int[]>
        {
            public void Invoke(string name, string uid, params int[] args) => base.Invoke(name, uid, args);
        }

        private LongEntry Entry(string key, long value = -1)
        {
            var entry = LongEntries.Find(x => x.Key == key);
            if (entry == null)
                LongEntries.Add(entry = new LongEntry { Key = key, Value = value });
            return entry;
        }

        /// <summary>
        /// The upgrade of the station's level starts: its time counts down as the station runs, or,
        /// paid for, it is done at once.
        /// </summary>
        private void OnEvent(string name, string uid, int[] args)
        {
            var level = Entry(StationConstants.Level);
            var upgrade = Array.Find(Upgrades ?? new StationUpgrade[0], x => x.Level == level.Value);
            if (name != StationConstants.UpgradeRun || uid != Uid || upgrade == null)
                return;
            Entry(StationConstants.TimeToUpgrade).Value = level.Value;
            Entry(StationConstants.UpgradeTimer).Value = upgrade.seconds;
            if (!Messages.Contains(name))
                Messages.Add(name);
            if (args.Length > 0 && args[0] == 1)
                Upgrading(upgrade.seconds);
        }

        private void Upgrading(int seconds)
        {
            var level = Entry(StationConstants.Level);
            var timer = Entry(StationConstants.UpgradeTimer);
            if (Entry(StationConstants.TimeToUpgrade).Value != level.Value || level.Value < 0)
                return;
            timer.Value = Math.Max(0, timer.Value - seconds);
            if (timer.Value > 0)
                return;
            level.Value++;
            Messages.Remove(StationConstants.UpgradeRun);
        }

        /// <summary>
        /// The station's data; its entries by key (its levels: the level's entry, then what that level
        /// gives); what is loaded in each of its containers (a burner's fuel), none at first.
        /// </summary>
        public Station Station => _station;

        public StationInstance Levels => this;

        public LongEntry this[string key] => Entry(key);

        public LongEntry[] Containers => _station.Containers == null ? new LongEntry[0] : Array.ConvertAll(_station.Containers, x => Entry(x.Uid, 0));

        public class ProcessSummary
        {
            public LongEntry[] Durations;
            public LongEntry[] Timestamps;
            public LongEntry[] States;
        }

        /// <summary>
        /// The station's data (its kind standing for its prefab), and the uid its things are kept under.
        /// </summary>
        public Station StationConfig => _station;

        public Station Model => _station;

        public string GetInstanceId() => Uid;

        /// <summary>
        /// Its level (its level entry).
        /// </summary>
        public int Level => (int)Entry(StationConstants.Level).Value;

        /// <summary>
        /// The kind of thing the station is (its kind).
        /// </summary>
        public string ThingType => Kind;

        /// <summary>
        /// What its levels give (its entries by uid), and what levels it up: from the level given to the next.
        /// </summary>
        public List<LongEntry> Bonuses => LongEntries;

        public StationInstance LevelSubscriber => this;

        public void LevelUp(long level) => Entry(StationConstants.Level).Value = level + 1;

        /// <summary>
        /// Its description (its station's data), its processes (the recipe it makes, none while none is
        /// chosen) and the one of them at work.
        /// </summary>
        public Station Description => _station;

        public List<StationRecipe> Processes => Manufacture.Recipe == null ? new List<StationRecipe>() : new List<StationRecipe> { Manufacture.Recipe };

        public int ProcessIndex => Math.Max(0, Processes.Count - 1);

        /// <summary>
        /// As the upgrade window reads the station: its id, its level, the recipes it offers and
        /// when its upgrade ends (unix seconds); IncreaseLevel raises its level by one.
        /// </summary>
        public string insId => Uid;
        public int stationLevel => Level;
        public List<StationRecipe> availableRecipes => new List<StationRecipe>(Recipes);
        public long upgradeUnixTime;

        public void IncreaseLevel() => LevelUp(Level);

        /// <summary>
        /// The models it runs on, and the state of its cells (the gift tree: the gift chosen in
        /// cell 6); what it has collected, the ids its cells hold.
        /// </summary>
        public IEnumerable<object> Models => _station.Models;

        public class CellsState
        {
            public string[] cells = new string[7];
        }

        private CellsState _cellsState = new CellsState();

        public CellsState GetState() => _cellsState;

        public void SetState(CellsState state) => _cellsState = state;

        public List<string> GetCollected() => _cellsState.cells.Where(x => !string.IsNullOrEmpty(x)).ToList();

        /// <summary>
        /// As the collector reads it: the station's tag (its kind), its output (the output storage: its cells,
        /// the things in them as consumables, taken into the player's backpack) and its blueprint (the output
        /// cells still blocked, opened one at a time).
        /// </summary>
        public StationTagEnum Tag => Enum.TryParse(Kind, true, out StationTagEnum tag) ? tag : StationTagEnum.None;
        public StationInstance Output => this;
        public StationInstance Blueprint => this;
        public void Listen(Action callback) => StorageOutput.Listen(callback);
        public void Unlisten(Action callback) => StorageOutput.Unlisten(callback);
        public Cell[] Cells => StorageOutput.Cells;
        public IEnumerable<Consumable> Items => Cells.SelectMany(x => x.Items);
        public long TotalCreated => Items.Sum(x => (long)x.Quantity);
        public bool TryToGetCell(out Cell cell) => (cell = Array.Find(Cells, x => !x.IsEmpty())) != null;
        public Cell TryGetCell(int index) => index < Cells.Length && !Cells[index].IsEmpty() ? Cells[index] : null;

        public void Take() => Take<Consumable>(x => true, long.MaxValue);

        public void Take<T>(Func<T, bool> filter, long count) where T : Consumable
        {
            var sender = _addItem.Sender();
            foreach (var cell in Cells)
            {
                if (cell.IsEmpty() || count <= 0 || !(cell.Items[0] is T item && filter(item)))
                    continue;
                var amount = (int)Math.Min(count, cell.Quantity);
                sender.AddItem(cell.Thing.Uid, amount);
                cell.Remove(cell.Thing.Uid, amount);
                count -= amount;
            }
            sender.Send();
            StorageOutput.Fire();
        }

        public readonly AvailableSignal OnAvailableChange = new AvailableSignal();
        public class AvailableSignal : Signal { }
        public bool IsAvailable => StorageOutput.Unlocked < StorageOutput.Length;

        public bool TryToOpenNewOutputCell()
        {
            var cell = Array.Find(Cells, x => !x.IsActivated);
            if (cell == null)
                return false;
            cell.IsActivated = true;
            OnAvailableChange.Invoke();
            return true;
        }

        /// <summary>
        /// As the bonfire reads it: its kind's recipes by key (the first with no key chosen), and its shown
        /// progress (0 to 1).
        /// </summary>
        public StationInstance Construction => this;
        public object Get(string key) => Array.Find(Recipes, x => key == null || x.Uid == key);
        public float Progress { get; set; }
    }
}
