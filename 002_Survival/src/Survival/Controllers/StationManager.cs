using System.Collections.Generic;
using System.Linq;
using Acme.Gui.Controllers;
using Containers;
using Containers.Controllers;
using Containers.Models;
using DefaultNamespace;
using Manufactures;
using Spreadsheets.Time;
using Survival.Controllers.Processes.Windows.NeedMore;
using Survival.Components;
using Survival.Models;
using UnityEngine;
using Zenject;

namespace Survival.Controllers
{
    /// <summary>
    /// Keeps the player's stations and their processes.
    /// </summary>
    public class StationManager : ITickable
    {
        private readonly Dictionary<UIStationComponent, Vector3> _stations = new Dictionary<UIStationComponent, Vector3>();

        /// <summary>
        /// Keeps a built station with its offset from its building.
        /// </summary>
        public void Add(UIStationComponent station, Vector3 offset)
        {
            _stations[station] = offset;
            Create(station);
        }

        public void Clear()
        {
            _stations.Clear();
            foreach (var instance in Stations)
            {
                instance.Unlisten();
                _processes.RemoveProcess(instance);
            }
            Stations.Clear();
        }

        [Inject] private DiContainer _container;
        private readonly Models.Stations _data;
        private readonly ContainersFactory _containers;
        private readonly BaseTimeProvider _time;
        private readonly ProcessesManager _processes;
        private readonly WindowsController _windows;

        /// <summary>
        /// The built stations' productions, in the order they were built; a station's uid is its place
        /// in this list.
        /// </summary>
        public readonly List<StationInstance> Stations = new List<StationInstance>();

        public StationInstance FindInstance(string uid) => Stations.Find(x => x.Uid == uid);

        /// <summary>
        /// The production of a built station of a kind the stations' data knows: its input and output
        /// storages (kept by the containers under the station's kind and uid), no recipe chosen yet.
        /// </summary>
        private void Create(UIStationComponent component)
        {
            var station = _data.Find(component.Station);
            if (station == null)
                return;
            component.Uid ??= Stations.Count.ToString();
            var uid = component.Uid;
            var timestamp = new LongEntry { Key = "Timestamp" };
            var recipe = new LongEntry { Key = "Recipe", Value = -1 };
            var entries = (station.Entries ?? new LongEntry[0]).Select(x => new LongEntry(x.Value) { Key = x.Key })
                .Append(timestamp).Append(recipe).ToArray();
            Stations.Add(_container.Instantiate<StationInstance>(new object[]
            {
                uid, station, Storage(station, uid, 0), Storage(station, uid, 1), entries,
                station.StringEntries ?? new StringEntry[0], timestamp, recipe, new Manufacture()
            }));
            component.SetStationInstance(Stations[^1]);
        }

        private IStorage Storage(Station station, string uid, int index)
        {
            var id = $"{station.Kind}.{uid}.{index}";
            var size = station.Containers != null && index < station.Containers.Length ? station.Containers[index].Size : 1;
            return _containers.GetSavedContainer(id) ?? _containers.Container(id, size);
        }

        /// <summary>
        /// Each station makes its recipe for the time gone by; a station at work counts as a process, one
        /// at rest no more. A station that would start a process when every slot is taken doesn't: its
        /// recipe is dropped and the popup of the process limit opens.
        /// </summary>
        public void Tick()
        {
            var now = _time.GetTime();
            foreach (var instance in Stations)
            {
                if (instance.Manufacture.RecipeIsActual() && _processes.GetCurrentProcess(instance.Uid) == null && _processes.IsLimit())
                {
                    instance.SetRecipe(-1);
                    _windows.Open<NeedMoreProcessesManager2>();
                }
                instance.Refresh(now);
                if (instance.Manufacture.RecipeIsActual())
                    _processes.AddProcess(instance);
                else
                    _processes.RemoveProcess(instance);
            }
        }

        /// <summary>
        /// The station whose panel the player opened last.
        /// </summary>
        public StationInstance Opened { get; set; }

        [Inject]
        private void ListenOpen(Signals.OpenStation open) => open.AddListener(Open);

        /// <summary>
        /// A station opened (by its kind) shows its panel in the backpack window: the last built of that kind (a burner, the burner's panel).
        /// </summary>
        public void Open(string kind)
        {
            Opened = Stations.FindLast(x => x.Kind == kind);
            if (IsBurner(Opened))
                _onOpen?.Invoke(Opened);
            if (Opened?.Station.Type == StationType.Manufacture)
                OnOpenManufacture?.Invoke(Opened);
            if (Opened?.Station.Type == StationType.StatusStorage)
                OnOpenStatusStorage?.Invoke(Opened);
            if (Opened?.Tag == StationTagEnum.BountyCollectorStation)
                kind = "CollectorManager";
            if (Opened?.Station.Type == StationType.Bonfire)
                kind = _bonfire.Uid;
            if (Opened != null)
                _windows.Open<Survival.Windows.BackpackManager, string>(IsBurner(Opened) ? "BurnerPanel" : Opened.Station.Type == StationType.Manufacture ? Opened.Uid
                    : Opened.Station.Type == StationType.StatusStorage ? Opened.Name : kind);
        }

        /// <summary>
        /// Hands a manufacture opened (a station of the manufacture kind) to its panel, which the backpack
        /// window then opens by the station's uid; a status storage opened to its panel, opened by its station's.
        /// </summary>
        public System.Action<StationInstance> OnOpenManufacture, OnOpenStatusStorage;

        private System.Action<StationInstance> _onOpen;

        /// <summary>
        /// Hands the burner opened (a station the stations' fuel settings know) to the listener (the
        /// burner's manager): the one open now, and each opened after. A panel that listens while it shows
        /// (the status storage's) is handed the station open now, and gives the listener before it back
        /// as it unlistens.
        /// </summary>
        public void Listen(System.Action<StationInstance> onOpen)
        {
            _previous = _onOpen;
            _onOpen = onOpen;
            if (Opened != null)
                onOpen(Opened);
        }

        private System.Action<StationInstance> _previous;

        public void Unlisten()
        {
            if (_previous != null)
                _onOpen = _previous;
            _previous = null;
        }

        private bool IsBurner(StationInstance station) => station != null && _data.StationsSettings.Exists(x => x.Uid == station.Name);

        /// <summary>
        /// Whether a station is making its recipe; whether one holds made things to take out.
        /// </summary>
        public bool MakeIsStarted() => Stations.Exists(x => x.Manufacture.RecipeIsActual());

        public bool ExtractIsStarted() => Stations.Exists(x => !x.IsEmptyStorages(x.StorageOutput).Equals(StationInstance.StoragesStateEnum.Empty));

        /// <summary>
        /// Brings the opened station's production up to now.
        /// </summary>
        public void RefreshProgressOpen() => Opened?.Refresh(_time.GetTime());

        [Inject] public Things.Models.Items Items { get; private set; }

        public WindowsController Windows => _windows;

        /// <summary>
        /// The opened station's speed-up costs: its entries of those keys.
        /// </summary>
        public SpeedUpCosts View => new SpeedUpCosts { Station = Opened };

        public class SpeedUpCosts
        {
            public StationInstance Station;
            public Observer.Models.Observable<int> FirstSpeedUpCost => Cost("FirstSpeedUpCost");
            public Observer.Models.Observable<int> SecondSpeedUpCost => Cost("SecondSpeedUpCost");
            public Observer.Models.Observable<int> ThirdSpeedUpCost => Cost("ThirdSpeedUpCost");

            private Observer.Models.Observable<int> Cost(string key) =>
                new Observer.Models.Observable<int>(false) { Value = (int)(Station?.LongEntries.FirstOrDefault(x => x.Key == key)?.Value ?? 0) };
        }

        [Inject(Optional = true)] private DropContainers.Resource.DropContainersData _lotteryBoxes;
        [Inject(Optional = true)] private Boxes.BoxSettings _boxSettings;

        /// <summary>
        /// The lottery box station chosen (its index among the lottery boxes), the box at an index, and
        /// a box's costs.
        /// </summary>
        public int SelectedBuildIndex { get; set; }

        public DropContainers.Models.DropContainerModel GetStations(int index) => _lotteryBoxes.GetAllType(DropContainers.TypeDropContainers.LootBox)[index];

        public Boxes.BoxSetting CurrentSetting(DropContainers.Models.DropContainerModel box) => _boxSettings.Get(box.Uid);

        /// <summary>
        /// An upgrade applied to a station (by its uid) runs its upgrade: paid for, it is done at once.
        /// </summary>
        [Inject]
        private void ListenUpgrades() => Signals.ApplyUltraInstances.Applied += (uid, paid) =>
            FindInstance(uid)?.Event.Invoke(DefaultNamespace.Survival.SequenceStation.StationConstants.UpgradeRun, uid, paid);

        /// <summary>
        /// A description's link opens the station (by its model, or by its name).
        /// </summary>
        public void OnClick(Station station) => Open(station.Kind);

        public void OnOne(string station) => Open(station);

        /// <summary>
        /// Whether a station's process holds the player (replace mode waits); whether the stations are
        /// bound to their buildings' places: a building moved lets them go until replace mode starts again.
        /// </summary>
        public bool ActiveProcess { get; set; }

        public bool IsActiveProcess => ActiveProcess;

        public bool Binded { get; private set; } = true;

        public void Unbinded() => Binded = false;

        [Inject]
        private void BindOnReplace(Construct.Replace.Signals.ReplaceSignals replace) => replace.InitReplace.Listen(_ => Binded = true);

        /// <summary>
        /// The upgrade table of the station of that uid: each level's upgrade, with what it takes.
        /// </summary>
        public StationUpgrade Get(string uid)
        {
            var upgrades = FindInstance(uid).Upgrades;
            return new StationUpgrade { recipes = upgrades, upgradeInfo = System.Array.ConvertAll(upgrades, x => x.Info) };
        }

        /// <summary>
        /// The first station built with a tag, and the bounty collector.
        /// </summary>
        public StationInstance FirstByTag(StationTagEnum tag) => Stations.Find(x => x.Tag == tag);

        public StationInstance CollectorStation => FirstByTag(StationTagEnum.BountyCollectorStation);

        public bool TryGetInstance(string uid, out StationInstance instance) => (instance = FindInstance(uid)) != null;

        /// <summary>
        /// The bonfire's panel, which the backpack window opens a bonfire's by.
        /// </summary>
        private Survival.Views.UIPanels.UIStationBonfirePanel _bonfire => _container.Resolve<Survival.Views.UIPanels.UIStationBonfirePanel>();
    }
}
