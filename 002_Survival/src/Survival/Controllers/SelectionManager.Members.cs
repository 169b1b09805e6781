using System.Linq;
using Containers.Models;

namespace Survival.Controllers
{
    public partial class SelectionManager
    {
        /// <summary>
        /// The cell the player looks at (the selected thing and its count).
        /// </summary>
        public Cell LookData { get; private set; } = new Cell();

        /// <summary>
        /// Whether the selection is pinned (kept while the player looks for the thing).
        /// </summary>
        public bool IsPinned { get; private set; }

        public void Look(Cell cell)
        {
            LookData = cell ?? new Cell();
            IsPinned = false;
        }

        public void Pin() => IsPinned = true;

        /// <summary>
        /// Repairs the selected thing to its full durability.
        /// </summary>
        public void RepairTarget() => LookData.Repair();

        /// <summary>
        /// Uses one of the selected thing.
        /// </summary>
        public void UseTarget() => LookData.UseItem();
    
        /// <summary>
        /// What a put into a container is about: the filters of the open panel decide on it.
        /// </summary>
        public class PutFilterData
        {
            /// <summary>
            /// The thing put, the storage it is put into and the cell it comes from.
            /// </summary>
            public Things.Models.Item Item;
            public Containers.IStorage Storage;
            public int Index;
            public Containers.Controllers.StackContainer TargetContainer;

            /// <summary>
            /// The cell dragged from and the cell dropped on.
            /// </summary>
            public Containers.Models.Cell DragCell;
            public Containers.Models.Cell ToCell;

            /// <summary>
            /// Whose the storage put into is.
            /// </summary>
            public Containers.StorageUser.Type Type;

            /// <summary>
            /// Where the thing is put from.
            /// </summary>
            public PutWayEnum Way;
            public PutFilterData Data => this;

            public PutFilterData()
            {
            }

            public PutFilterData(PutWayEnum way, Things.Models.Item item, Containers.ContainersTypesEnum from)
            {
                Way = way;
                Item = item;
            }

            /// <summary>
            /// The thing put from the cell at the index.
            /// </summary>
            public PutFilterData(Things.Models.Item item, int from, int index)
            {
                Item = item;
                Index = index;
            }
        }

        public enum PutWayEnum
        {
            FromBackpack,
            FromStorage
        }

        /// <summary>
        /// What the player selected: its thing, the storage and the cell it is in; usable while it
        /// holds a thing; the kind of container it is in.
        /// </summary>
        public readonly Selection selected = new Selection();

        public bool isUsable => selected.item != null;

        public EContainerType containerType;

        public enum EContainerType
        {
            None,
            Container
        }

        public class Selection
        {
            public Things.Models.Item item;
            public Containers.IStorage storage;
            public Containers.Models.Cell cell;
            public string Uid => item?.Uid;
            public int Quantity = 1;
        }

        /// <summary>
        /// The belt hands the item of its selected cell to the player; a reset (whatever it is told) empties it.
        /// </summary>
        public void SetSelection(Things.Models.Item item) => selected.item = item;

        public void ResetSelection(object item)
        {
            selected.item = null;
            // A building's thing on the belt starts the search of a place for its construction (none runs yet), which the
            // Build activity answers.
            if (item is DefaultNamespace.Preview.ConstructionAbstractItem building && _findConstructionPlace.Construction == null)
                _findConstructionPlace.Action(_constructions.Find(building.Uid), _backpacks.GetBelt().Cells.FirstOrDefault(c => c.Thing == building), null);
        }

        private readonly Survival.Signals.FindConstructionPlace _findConstructionPlace;
        private readonly Construct.Model.Constructions _constructions;

        /// <summary>
        /// The open panel's hold on the selection: its refresh and filters; locked while it holds it.
        /// </summary>
        private System.Action _onChange;
        private System.Func<PutFilterData, bool> _putFilter;
        private System.Func<Cell, int, Containers.Controllers.CellContainer, bool> _filter;
        public bool IsLocked { get; private set; }

        public void Listen(System.Action onChange, System.Func<PutFilterData, bool> putFilter, System.Func<Cell, int, Containers.Controllers.CellContainer, bool> filter)
        {
            _onChange = onChange;
            _putFilter = putFilter;
            _filter = filter;
        }

        public void Unlisten()
        {
            _onChange = null;
            _putFilter = null;
            _filter = null;
        }

        public void Lock() => IsLocked = true;

        public void Unlock() => IsLocked = false;

        /// <summary>
        /// A cell clicked (or dragged) selects one of its things, where the panel's filter lets it.
        /// </summary>
        public void Click(int index, Containers.Controllers.StackContainer container)
        {
            var cell = container?.Cells[index];
            if (cell == null || cell.IsEmpty() || _filter != null && !_filter(cell, index, container))
                return;
            selected.item = cell.Thing;
            selected.storage = container;
            selected.cell = cell;
            _onChange?.Invoke();
        }

        public void Drag(int index, Containers.Controllers.StackContainer container) => Click(index, container);

        /// <summary>
        /// What is selected: its thing's uid and how many (one a selection), none when nothing is.
        /// </summary>
        public Selection Selected => selected.item == null ? null : selected;

        public void Clear()
        {
            selected.item = null;
            selected.storage = null;
            selected.cell = null;
            _onChange?.Invoke();
        }

        /// <summary>
        /// Takes count of the thing from the storage of the selection, where the filter takes what is
        /// selected; false when it doesn't or the storage holds fewer.
        /// </summary>
        public bool Remove(string uid, int count, System.Predicate<Selection> filter)
        {
            var storage = selected.storage;
            if (Selected == null || !filter(selected) || storage == null || storage.Cells.Where(c => c.Contains(uid)).Sum(c => c.Quantity) < count)
                return false;
            storage.Remove(uid, (long)count);
            return true;
        }

        /// <summary>
        /// The icon of the activity in hand, the backpack selected and the storage priority it takes
        /// (a thing of a higher priority doesn't go in), the belt shown and whether its two extra
        /// slots are unlocked.
        /// </summary>
        public string CurrentIcon;
        public string CurrentBackpackUid;
        public int CurrentStoragePriority;
        public Containers.IStorage Belt;
        public readonly Observer.Models.Observable<bool>[] UnlockedIndexs = { new Observer.Models.Observable<bool>(false), new Observer.Models.Observable<bool>(false) };

        /// <summary>
        /// A selection a station's panel starts: the player's storages it takes from and puts into, the keys
        /// of the things chosen in them, and what is done with them (the processor); the name of its
        /// statistics' parameter.
        /// </summary>
        public Containers.StorageUser.Type[] Storages;
        public System.Collections.Generic.Dictionary<string, bool> Keys;
        public StationProcessors Processor { get; private set; }
        public bool IsSet => Keys != null && Keys.Any(x => x.Value);
        public const string ParameterName = "station";
        private readonly Survival.Drag.PlayerBackpacks.PlayerBackpacksManager _backpacks;

        public void Start(StationProcessors processor, System.Func<PutFilterData, bool> putFilter, System.Func<Cell, int, Containers.Controllers.CellContainer, bool> filter)
        {
            Processor = processor;
            Listen(null, putFilter, filter);
        }

        /// <summary>
        /// The player's storage of that kind (the player's container holds them all; a station's none).
        /// </summary>
        public Containers.IStorage Storage(Containers.StorageUser.Type type) => type == Containers.StorageUser.Type.Manufacture ? null : _backpacks.PlayerContainer;

        /// <summary>
        /// The first of the selection's storages (the inventory where none is set) that holds a thing the
        /// station's recipes take; none when none does.
        /// </summary>
        public Containers.StorageUser.Type? FindStorage(Survival.Models.StationInstance instance) =>
            (Storages ?? new[] { Containers.StorageUser.Type.Inventory }).Cast<Containers.StorageUser.Type?>()
                .FirstOrDefault(t => instance.Recipes.Any(r => r.Consume.Any(x => Storage(t.Value)?.Cells.Any(c => c.Contains(x.Thing)) == true)));

        /// <summary>
        /// Puts the things of the keys chosen, from the selection's storages, into the station's storage (its
        /// input, for its manufacture), as much as fits; the station then makes what they make, where it
        /// makes nothing yet.
        /// </summary>
        public void TryPuts(Survival.Models.StationInstance instance, Containers.StorageUser.Type type, int index)
        {
            var target = type == Containers.StorageUser.Type.Manufacture ? instance.StorageInput : Storage(type);
            foreach (var key in Keys?.Where(x => x.Value).Select(x => x.Key).ToList() ?? new System.Collections.Generic.List<string>())
                foreach (var source in (Storages ?? new Containers.StorageUser.Type[0]).Select(Storage).Where(x => x != null).Distinct())
                    Move(source, target, key, source.Cells.Where(c => c.Contains(key)).Sum(c => c.Quantity));
            if (!instance.Manufacture.RecipeIsActual())
                instance.SetRecipe(System.Array.FindIndex(instance.Recipes, r => r.CanCreate(instance.StorageInput.Cells)));
        }

        /// <summary>
        /// Takes the station's made things (of the keys given; all where none are) into the selection's
        /// storages, as much as fits.
        /// </summary>
        public void TryTakes(Survival.Models.StationInstance instance, string[] keys)
        {
            foreach (var key in instance.StorageOutput.Cells.Where(c => !c.IsEmpty()).Select(c => (string)c.Thing.Uid).Distinct().Where(x => keys == null || keys.Contains(x)).ToList())
                foreach (var target in (Storages ?? new Containers.StorageUser.Type[0]).Select(Storage).Where(x => x != null).Distinct())
                    Move(instance.StorageOutput, target, key, instance.StorageOutput.Cells.Where(c => c.Contains(key)).Sum(c => c.Quantity));
        }

        private static void Move(Containers.IStorage from, Containers.IStorage to, string uid, int count)
        {
            var moved = 0;
            foreach (var cell in to.Cells.Where(c => c.Contains(uid) || c.IsEmpty() && c.IsActivated))
            {
                var n = System.Math.Min(count - moved, cell.IsEmpty() ? ((Things.Models.ThingType)uid).MaxQuantity : cell.StackSize - cell.Quantity);
                if (n > 0 && cell.Put(uid, n))
                    moved += n;
            }
            if (moved == 0)
                return;
            from.Remove(uid, (long)moved);
            to.Fire();
        }

        /// <summary>
        /// The filter of what may be put, set by the panel open; heard when a panel's storage is
        /// taken from; the thing held.
        /// </summary>
        public System.Func<PutFilterData, bool> Put { get => _putFilter; set => _putFilter = value; }

        public event System.Action Get;

        public Things.Models.Item GetHold() => selected.item;

        /// <summary>
        /// The storage click filter (as Put is the put filter), and the filters of a storage's cell clicked
        /// and dragged.
        /// </summary>
        public System.Func<Cell, int, Containers.Controllers.CellContainer, bool> Filter { get => _filter; set => _filter = value; }
        public event System.Func<Cell, int, Containers.Controllers.CellContainer, bool> StorageClick, StorageDrag;

        /// <summary>
        /// Asks the open panel's put filter about a put: Constant.Undefined when it refuses; the place of
        /// the selected cell (-1 for none).
        /// </summary>
        public System.Func<PutFilterData, int> PutFilter => data => _putFilter == null || _putFilter(data) ? 0 : DefaultNamespace.Constant.Undefined;

        public int Index => selected.cell?.Index ?? -1;
    }
}
