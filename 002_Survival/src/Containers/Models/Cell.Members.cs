using System;
using Containers;
using Things.Models;

namespace Containers.Models
{
    public partial class Cell
    {
        /// <summary>
        /// Whether the cell takes part in its container (a cell laid out for a thing is active).
        /// </summary>
        [NonSerialized] public CellState State;

        [NonSerialized] private CellContent _value;

        /// <summary>
        /// The uid of the storage the cell belongs to.
        /// </summary>
        public string Uid;

        /// <summary>
        /// The cell's place in its storage.
        /// </summary>
        public int Index;

        /// <summary>
        /// The resource a station cell is producing (its icon's name), and when that started.
        /// </summary>
        public string ResourceForProduce;

        public long StartProduce;

        public Cell()
        {
        }

        public Cell(string uid, int index)
        {
            Uid = uid;
            Index = index;
        }

        /// <summary>
        /// A station cell producing since the entry's start (0 when idle).
        /// </summary>
        public long current;

        public Cell(Survival.Models.LongEntry entry)
        {
            current = entry.current;
            StartProduce = entry.current;
        }

        public Item Item => _thing;

        public int Count { get => _quantity; set => _quantity = value; }

        /// <summary>
        /// An activated cell is one that is not blocked.
        /// </summary>
        public bool IsActivated { get => !_isBlocked; set => _isBlocked = !value; }

        public bool IsSelected => Selected;

        public CellContent Value => _value ??= new CellContent(this);

        public bool IsFull() => !IsEmpty();

        /// <summary>
        /// The storage the cell belongs to, found by its uid.
        /// </summary>
        public IStorage container => Storages.TryGetValue(Uid, out var storage) ? storage : null;

        public void Select() => Selected = true;

        public void Deselect() => Selected = false;

        /// <summary>
        /// One more of the item the cell holds; false when the cell is empty or its stack is full.
        /// </summary>
        public bool Put()
        {
            if (IsEmpty()) return false;
            var quantity = _quantity;
            Put(_thing, 1);
            return _quantity != quantity;
        }

        /// <summary>
        /// Puts count of the thing of the items database; an empty cell takes the thing's stack
        /// size. False when nothing was put (another thing, a full stack or an unknown uid).
        /// </summary>
        public bool Put(ThingType thing, int count = 1, int durability = 0)
        {
            var item = Items.Instance.GetOrNull(thing)?.Copy();
            if (item == null) return false;
            if (IsEmpty())
            {
                Reset();
                SetStackSize(thing.MaxQuantity);
            }
            var before = _thing;
            var quantity = _quantity;
            Put(item, count, durability);
            return _thing != before || _quantity != quantity;
        }

        public void Remove() => Remove(1);

        /// <summary>
        /// Takes count of the thing; false when the cell holds another thing or fewer.
        /// </summary>
        public bool Remove(ThingType thing, int count)
        {
            if (!Contains(thing) || _quantity < count) return false;
            Remove(count);
            return true;
        }

        public bool Put(CellContent content) => !content.IsEmpty && Put(content.ThingType, content.Quantity, content.Durability);

        /// <summary>
        /// Puts a saved cell back: its thing, quantity, durability and blocked flag (a new player's cells have no record).
        /// </summary>
        public void Put(CellData data)
        {
            if (data == null) return; // a new player's cells: none saved yet, empty
            _isBlocked = data.B;
            if (data.U != null) Put(data.U, data.Q, data.D);
        }

        /// <summary>
        /// Empties the cell but keeps its thing, for a merge to put the pooled count back; returns
        /// how far its quantity and the other's count go over the stack.
        /// </summary>
        public int SetFree(int count)
        {
            var over = _quantity + count - _stackSize;
            _quantity = 0;
            return over;
        }

        /// <summary>
        /// Empties the cell but keeps its thing; returns the quantity it held.
        /// </summary>
        public int Clean()
        {
            var quantity = _quantity;
            _quantity = 0;
            return quantity;
        }

        public void Free() => Reset();

        public void Clear() => Reset();

        public static explicit operator Item(Cell cell) => cell?._thing;

        /// <summary>
        /// In a station's cell: the resource inside what grows (a frozen plant), and the icons of
        /// the two items an idle cell takes.
        /// </summary>
        public string InnerResource;
        public string Item1;
        public string Item2;

        /// <summary>
        /// How many of its thing the cell still asks for (a lock's cell holds the thing it asks
        /// for, as many as are still needed).
        /// </summary>
        public int CountNeedItemId() => IsEmpty() ? 0 : _quantity;

        /// <summary>
        /// Whether nothing more is asked of the cell; a background slot asks nothing.
        /// </summary>
        public bool HasEnough(bool isBackground) => isBackground || CountNeedItemId() == 0;
        public CellContent Content => Value;

        public Cell Model => this;

        /// <summary>
        /// Changes the count by the amount: int.MinValue stands for one use (one taken).
        /// </summary>
        public void Update(int count)
        {
            if (count == int.MinValue)
                Remove();
            else if (count > 0)
                Add(count);
            else
                Remove(-count);
        }

        public bool HasItem => !IsEmpty();

        /// <summary>
        /// A cell producing a resource has progress: how far it has come, 0 to 1.
        /// </summary>
        public bool HasProgress => !string.IsNullOrEmpty(ResourceForProduce);

        [NonSerialized] public float Progress;

        /// <summary>
        /// It holds something.
        /// </summary>
        public bool Any => !IsEmpty();

        /// <summary>
        /// Whether the cell holds nothing; whether it is chosen (to put things in).
        /// </summary>
        public bool Empty => IsEmpty();

        public bool Choose;

        /// <summary>
        /// What the cell holds: its weapon's model when the thing is a weapon, else the thing; null when empty.
        /// </summary>
        public object Pack => IsEmpty() ? null : (object)Survival.Weapon.Models.WeaponModels.Instance?.Get(_thing.Uid) ?? _thing;

        /// <summary>
        /// A cell at the index standing for the given one (its storage, thing and amount); the position
        /// is where it is shown.
        /// </summary>
        public Cell(int index, UnityEngine.Vector2 position, Cell cell) : this(cell?.Uid, index)
        {
            if (cell == null) return;
            _thing = cell._thing;
            _quantity = cell._quantity;
            _durability = cell._durability;
            _stackSize = cell._stackSize;
            _isAvailable = cell._isAvailable;
        }

        /// <summary>
        /// The tree's toys and gifts the cell holds.
        /// </summary>
        public readonly System.Collections.Generic.List<Things.Models.ChristmasToy> Models = new System.Collections.Generic.List<Things.Models.ChristmasToy>();

        /// <summary>
        /// The cell as the holder of its stack (none when empty), and its whole stack taken out: the
        /// item, its Amount the quantity; the cell is left empty.
        /// </summary>
        public Cell Container => IsEmpty() ? null : this;

        public Item Take()
        {
            var item = ThingsFactory.CreateItem(_thing.Uid, _durability);
            item.Amount = _quantity;
            Reset();
            return item;
        }

        /// <summary>
        /// The uid of the thing it holds; null when empty.
        /// </summary>
        public string Name => IsEmpty() ? null : Thing.Uid;
    }

    /// <summary>
    /// What a cell holds, as the containers compare it: an empty cell reads as the uid "empty".
    /// </summary>
    public class CellContent
    {
        private readonly Cell _cell;

        /// <summary>
        /// Set where the cell stands for a recipe's resource: the storage holds enough of it.
        /// </summary>
        public bool IsEnoughResources;

        public CellContent(Cell cell)
        {
            _cell = cell;
        }

        public string Uid
        {
            get => _cell.IsEmpty() ? "empty" : _cell.Thing.Uid;
            set => _cell.Set(ThingsFactory.CreateItem(value), _cell.Quantity, _cell.Durability);
        }

        public ThingType ThingType => _cell.Thing?.Uid ?? default;

        public int Quantity => _cell.Quantity;

        public int Durability => _cell.Durability;

        public bool IsEmpty => _cell.IsEmpty();

        public string Placement => _cell.Thing?.Placement;

        /// <summary>
        /// The things the cell holds (an empty thing when none); the cell named as a string, formatted
        /// with a place ("uid_place").
        /// </summary>
        public Item Items => _cell.Thing ?? new Item();

        public StringName StringRef() => new StringName(_cell.Uid);

        public class StringName
        {
            private readonly string _name;

            public StringName(string name) => _name = name;

            public StringName Models => this;

            public string Format(int index) => _name + "_" + index;
        }
    }

    public partial class Cell
    {
        /// <summary>
        /// The container of its storage that the cell's clicks go through (the collector's output).
        /// </summary>
        [NonSerialized] private Controllers.CellContainer _cellContainer;
        public Controllers.CellContainer CellContainer => _cellContainer ??= new Controllers.CellContainer(container ?? new Storage(new Storage.Settings()));

        /// <summary>
        /// As a station's column reads a cell: what it makes (its thing, how many, open or not), and the room
        /// left in it.
        /// </summary>
        public Product Product
        {
            get
            {
                var product = _thing?.Product.Clone() ?? Product.None;
                product.Count = _quantity;
                product.IsEnabled = IsActivated;
                return product;
            }
        }

        public Remains Remains => new Remains { Count = IsEmpty() ? _stackSize : _stackSize - _quantity, Total = _quantity };
    }

    public static class CellCollectorExtensions
    {
        extension(Cell cell)
        {
            /// <summary>
            /// As the collector reads a cell: what it holds as consumables (none when empty).
            /// </summary>
            public System.Collections.Generic.List<Consumable> Items => cell.IsEmpty() ? new System.Collections.Generic.List<Consumable>() : new System.Collections.Generic.List<Consumable> { new Consumable(cell.Thing, cell.Quantity) };
        }
    }
}
