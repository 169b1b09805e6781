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

        public void ResetSelection(object item) => selected.item = null;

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
    }
}
