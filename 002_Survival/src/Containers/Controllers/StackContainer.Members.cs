using System.Collections.Generic;
using System.Linq;
using Containers.Models;
using Things.Models;

namespace Containers.Controllers
{
    public partial class StackContainer
    {
        private Dictionary<int, Cell> Items => _items;

        [Zenject.Inject]
        public StackContainer(IStorage storage) : base(storage)
        {
        }

        public StackContainer() : this(new Storage())
        {
        }

        /// <summary>
        /// A stack over length cells of the storage's model, the first unlocked of them open.
        /// </summary>
        public StackContainer(Storage storage, int length, int unlocked) : this(new Storage(storage.Model, length, unlocked))
        {
        }

        /// <summary>
        /// A stack over the storage, for a container of that kind.
        /// </summary>
        public StackContainer(Storage storage, ContainerType type) : this(storage)
        {
        }

        /// <summary>
        /// Tells the container's and the storage's listeners that which cells are open may have changed.
        /// </summary>
        public void UpdateBlock()
        {
            OnChanged?.Invoke();
            Storage.Fire();
        }

        /// <summary>
        /// A container over this one's first size cells (new empty cells where it has fewer).
        /// </summary>
        public StackContainer Split(int size)
        {
            var cells = Storage.Cells.Take(size)
                .Concat(Enumerable.Range(Storage.Length, System.Math.Max(0, size - Storage.Length)).Select(i => new Cell(Storage.Uid, i)));
            return new StackContainer(new Storage("Cells", Storage.Uid, cells.ToArray()));
        }

        /// <summary>
        /// Takes the other container's cells in after this one's, so both are filled and read as one.
        /// </summary>
        public void Combine(StackContainer other)
        {
            (Storage as Storage)?.Combine(other.Storage);
            OnChanged?.Invoke();
        }

        /// <summary>
        /// Grows or shrinks the storage to size cells.
        /// </summary>
        public void ReCount(int size)
        {
            if (size > Storage.Length) Storage.Open(size - Storage.Length);
            else Storage.Resize(size);
            OnChanged?.Invoke();
        }

        /// <summary>
        /// The positions of the filled cells.
        /// </summary>
        public IEnumerable<int> GetItemKeys() => Enumerable.Range(0, Storage.Length).Where(i => !Storage.Cells[i].IsEmpty());

        public CellContent GetItemData(int key) => Storage.Cells[key].Value;

        public int GetItemsCount() => Storage.Length;

        /// <summary>
        /// What the first size cells hold, to be put into another container.
        /// </summary>
        public StackContainerInfo GetLoadedStackContainerInfo(int size) =>
            new StackContainerInfo { Cells = Storage.Cells.Take(size).Where(cell => !cell.IsEmpty()).Select(CellData.Create).ToArray() };

        /// <summary>
        /// Puts the saved things into this container.
        /// </summary>
        public void Transfer(StackContainerInfo info)
        {
            foreach (var cell in info.Cells)
                Put(cell.U, cell.Q, cell.D);
        }

        /// <summary>
        /// Moves everything the other container holds into this one, as far as it fits.
        /// </summary>
        public void Transfer(StackContainer from)
        {
            foreach (var cell in from.Storage.Cells.Where(cell => !cell.IsEmpty()))
            {
                var fit = System.Math.Min(cell.Quantity, GetFitAmount(cell.Thing.Uid, cell.Quantity));
                if (fit > 0 && Put(cell.Thing.Uid, fit, cell.Durability)) cell.Remove(fit);
            }
            from.OnChanged?.Invoke();
        }

        /// <summary>
        /// Whether the container holds at least that many of the thing.
        /// </summary>
        public bool IsContainsCount(ThingType value, int count) => Count(value) >= count;

        /// <summary>
        /// Puts each item in, as far as it fits; whether all of them went in.
        /// </summary>
        public bool Add(List<Survival.Controllers.ItemForAdd> items) => items.Aggregate(true, (all, x) => Put(x.Uid, x.Count) && all);

        /// <summary>
        /// The first cell of that part holding the item, or null.
        /// </summary>
        public Cell FindCell(ContainerTypes type, string uid) => Cells.FirstOrDefault(c => !c.IsEmpty() && c.Thing.Uid.Value == uid);


        /// <summary>
        /// The item of the selected cell, and the cell; none while nothing is selected.
        /// </summary>
        public Item Get(out Cell cell)
        {
            cell = Cells.FirstOrDefault(c => c.IsSelected && !c.IsEmpty());
            return cell?.Thing;
        }

        /// <summary>
        /// Changes the count of the first cell holding the item, as a click on that cell does.
        /// </summary>
        public void UpdateCount(Item item, int count, out Cell cell)
        {
            cell = FindCell(ContainerTypes.Items, item.Uid.Value);
            cell?.Model.Update(count);
        }

        /// <summary>
        /// How many of each thing the container holds, by uid.
        /// </summary>
        public Dictionary<string, int> GetCount()
        {
            var count = new Dictionary<string, int>();
            foreach (var cell in _items.Values.Where(x => !x.IsEmpty()))
                count[cell.Thing.Uid.Value] = count.TryGetValue(cell.Thing.Uid.Value, out var n) ? n + cell.Quantity : cell.Quantity;
            return count;
        }

        /// <summary>
        /// The pinned cells holding the thing (every pinned cell when no thing is given).
        /// </summary>
        public IEnumerable<Cell> GetFilteredPinnedBy(Item thing) =>
            _items.Values.Where(x => x.Selected && !x.IsEmpty() && (thing == null || x.Thing.Uid == thing.Uid));

        /// <summary>
        /// The container's changes, listened to until the handed-back subscription is disposed.
        /// </summary>
        public Changes IsChanged => new Changes(this);

        public class Changes
        {
            private readonly StackContainer _container;

            public Changes(StackContainer container) => _container = container;

            public System.IDisposable OnChanged(System.Action listener)
            {
                _container.OnChanged += listener;
                return new Acme.Signals.SignalSubscription(() => _container.OnChanged -= listener);
            }
        }

        public bool HasEnoughForCrafting(Ingredient[] ingredients) => ingredients.All(x => x.Quantity <= Count(x.ThingType));

        /// <summary>
        /// Whether it holds an item of that kind (any of those kinds).
        /// </summary>
        public bool HaveItemWithHash(string hash) => Count(hash) > 0;

        public bool HaveItemWithHash(IEnumerable<string> hashes) => hashes.Any(HaveItemWithHash);

        /// <summary>
        /// It holds every ingredient; all its cells are open (no upgrade left); the cells an upgrade may
        /// still open.
        /// </summary>
        public bool Completed(Ingredient[] ingredients) => HasEnoughForCrafting(ingredients);

        public bool maxLVL => Storage.Unlocked >= Storage.Length;

        public int Reward() => Storage.Length - Storage.Unlocked;

        /// <summary>
        /// Holds the change listeners back while locked; unlocked, they have them again and are told once.
        /// </summary>
        private System.Action _lockedListeners;

        public void Lock()
        {
            _lockedListeners = OnChanged;
            OnChanged = null;
        }

        public void Unlock()
        {
            OnChanged = _lockedListeners;
            _lockedListeners = null;
            OnChanged?.Invoke();
        }

        /// <summary>
        /// Whether the things that match hold at least count.
        /// </summary>
        public bool IsEnough(System.Func<Item, bool> match, int count) => Cells.Where(c => !c.IsEmpty() && match(c.Thing)).Sum(c => c.Quantity) >= count;

        /// <summary>
        /// What a click and a drag of a cell (its index, the storage) do while a panel listens; its chosen
        /// keys dropped.
        /// </summary>
        public System.Action<int, IStorage> OnClick;
        public System.Action<int, IStorage> OnDrag;

        public void DropFilters() => Keys = null;

        /// <summary>
        /// A station's grids kept beside the cells: its chosen recipe, the jobs it runs, what they made.
        /// </summary>
        public readonly Grid<Survival.Models.LongEntry> Recipe = new Grid<Survival.Models.LongEntry>();
        public readonly Grid<ProcessingItem> Process = new Grid<ProcessingItem>();
        public readonly Grid<Survival.Models.LongEntry> Collect = new Grid<Survival.Models.LongEntry>();

        /// <summary>
        /// Puts the stack made into the cells; false when it is none or they have no room.
        /// </summary>
        public bool TryCollect(Survival.Models.LongEntry stack) => stack?.Item != null && Put(stack.Item, stack.Count);

        /// <summary>
        /// Moves each job run to its end into what was made.
        /// </summary>
        public void TryCollectCompleted(Spreadsheets.Time.BaseTimeProvider time)
        {
            foreach (var job in Process.Cells.FindAll(x => x != null && x.IsComplete(time)))
            {
                Process.Cells.Remove(job);
                Collect.Add(new[] { job.Item });
            }
        }

        /// <summary>
        /// Stacks laid in rows (one row here): Select and Set by row and column, empty places null.
        /// </summary>
        public class Grid<T> where T : class
        {
            public readonly List<T> Cells = new List<T>();

            public int Length => Cells.Count;

            public T Select(int row, int column) => column < Cells.Count ? Cells[column] : null;

            public void Set(int row, int column, T value)
            {
                while (Cells.Count <= column)
                    Cells.Add(null);
                Cells[column] = value;
            }

            public bool Contains(T value) => Cells.Contains(value);

            public void Clear() => Cells.Clear();

            public void Add(T[] values) => Cells.AddRange(values);
        }

        /// <summary>
        /// Told a place's count or condition changed (place, value); the stack at a place.
        /// </summary>
        public event System.Action<int, int> OnCount, OnCondition;

        public Cell GetStack(int index) => Storage.Cells[index];

        /// <summary>
        /// Takes a toy of the tree into the first cell that holds none.
        /// </summary>
        public void Pull(Things.Models.ChristmasToy toy) => Cells.FirstOrDefault(x => x.Models.Count == 0)?.Models.Add(toy);

        /// <summary>
        /// As a station's column: shown or not, whether it (or the storage beside
        /// it) has room for an item, and an item put in or an ingredient taken out.
        /// </summary>
        public bool Active { get; set; }

        public bool Has(Things.Models.Item item, IStorage also) => Storage.Cells.Concat(also?.Cells ?? new Cell[0]).Any(x => x.IsEmpty() && x.IsActivated || !x.IsEmpty() && x.Thing.Uid == item.Uid && x.Quantity < x.StackSize);

        public bool Add(Things.Models.Item item) => Put(item.Uid, System.Math.Max(1, item.Count));

        public bool Remove(Things.Models.Ingredient ingredient) => Remove(ingredient.Thing, ingredient.Amount);

        public System.Type Kind { get; set; }
    }
}
