using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Containers.Controllers;
using Things.Models;

namespace Containers.Models
{
    public partial class Storage : IOpenable
    {
        private Settings _model;
        private StackContainer _container;

        public Storage(string saveKey, string uid, Cell[] cells)
        {
            _saveKey = saveKey;
            _listeners = new List<Action>();
            Uid = uid;
            Cells = cells;
            Storages.Add(this);
        }

        /// <summary>
        /// An empty storage, to be given a uid and a container.
        /// </summary>
        public Storage() : this((string)null, 0, 0)
        {
        }

        /// <summary>
        /// Size cells under the settings' uid, the first UnblockedCells of them open, with the saved cells put back.
        /// </summary>
        public Storage(Settings settings) : this(settings, settings.Size, settings.UnblockedCells)
        {
            _model = settings;
        }

        /// <summary>
        /// length cells under the settings' uid, the first unlocked of them open; saved cells that fit are put back.
        /// </summary>
        public Storage(Settings settings, int length, int unlocked) : this(settings.Uid, length, unlocked)
        {
            for (var i = unlocked; i < length; i++)
                Cells[i].IsBlocked = true;
            for (var i = 0; settings.C != null && i < settings.C.Length && i < length; i++)
                Cells[i].Put(settings.C[i]);
        }

        /// <summary>
        /// length open cells under the uid; more are opened with Open.
        /// </summary>
        public Storage(string uid, int length, int unblocked)
            : this("Cells", uid, Enumerable.Range(0, length).Select(i => new Cell(uid, i)).ToArray())
        {
        }

        public Storage(int length, int unblocked) : this((string)null, length, unblocked)
        {
        }

        public int Unlocked => Cells.Count(cell => !cell.IsBlocked);

        public Settings Model
        {
            get
            {
                _model ??= new Settings();
                _model.Uid = _model.U = Uid;
                _model.Size = Length;
                _model.UnblockedCells = Unlocked;
                _model.C = Cells.Select(CellData.Create).ToArray();
                return _model;
            }
        }

        public StackContainer Container
        {
            get => _container ??= new StackContainer(this);
            set => _container = value;
        }

        public Cell this[int index] => Cells[index];

        public IEnumerable<(CellContent, int)> Items => Cells.Select(cell => (cell.Value, cell.Quantity));

        public void Merge(string uid)
        {
            if (!Storages.TryGetValue(uid, out var other) || other == this) return;
            foreach (var cell in other.Cells.Where(cell => !cell.IsEmpty()))
            {
                var free = Cells.FirstOrDefault(x => x.IsEmpty() && !x.IsBlocked);
                if (free == null) break;
                free.CopyFrom(cell);
                free.SetDurability(cell.Durability);
                cell.Reset();
            }
            Fire();
        }

        public void Open(int count)
        {
            Cells = Cells.Concat(Enumerable.Range(Length, count).Select(i => new Cell(Uid, i))).ToArray();
        }

        public void Set(CellContent value, int durability, int index)
        {
            if (value.IsEmpty) Cells[index].Reset();
            else Cells[index].Set(ThingsFactory.CreateItem(value.Uid), value.Quantity, durability);
        }

        /// <summary>
        /// The other storage's cells follow this one's.
        /// </summary>
        public void Combine(IStorage other)
        {
            Cells = Cells.Concat(other.Cells).ToArray();
        }

        public IEnumerator<Cell> GetEnumerator() => ((IEnumerable<Cell>)Cells).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public partial class Settings
        {
            /// <summary>
            /// A hidden storage was merged into another one.
            /// </summary>
            public bool IsHidden;

            /// <summary>
            /// Things given to the player apart when the storage is rebuilt from an old save.
            /// </summary>
            public List<Item> UnnecessaryThings = new List<Item>();
        }

        /// <summary>
        /// True while the storage can still grow: resizable, or with cells left to unlock.
        /// </summary>
        public bool IsUpgradable() => Resizable || Unlocked < Length;

        /// <summary>
        /// A storage of length cells laid out in its ranges (of cell ids and of rows) with its transformer; the
        /// cells are all open.
        /// </summary>
        public Storage(string uid, int length, ByteRange ids, ByteRange rows, Transformer transformer) : this(uid, length, length)
        {
        }

        /// <summary>
        /// Takes the first empty cell for the thing: it holds quantity of it and takes up to capacity.
        /// </summary>
        public Cell Create(Item thing, int quantity, int capacity)
        {
            var cell = Cells.FirstOrDefault(x => x.IsEmpty() && x.Thing == null);
            if (cell == null)
                return null;
            cell.Set(thing, quantity);
            cell.SetStackSize(capacity);
            cell.State = CellState.Active;
            return cell;
        }

        /// <summary>
        /// Fills the thing's cell with count more; pinned marks it (the player already holds the thing).
        /// </summary>
        public bool Put(Item thing, int count, bool pinned)
        {
            var cell = Cells.FirstOrDefault(x => x.Thing != null && x.Thing.Uid == thing.Uid) ?? Create(thing, 0, count);
            if (cell == null)
                return false;
            cell.Set(thing, cell.Quantity + count);
            cell.Selected = pinned;
            return true;
        }

        /// <summary>
        /// A storage of that uid, no cells yet.
        /// </summary>
        public Storage(string uid) : this(uid, 0, 0)
        {
        }

        public Func<int> Capacity { get; set; }

        public void Unlisten() => _listeners.Clear();
    }
}
