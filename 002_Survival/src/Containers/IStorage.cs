using System;
using System.Collections.Generic;
using System.Linq;
using Containers.Controllers;
using Containers.Models;
using Things.Models;

namespace Containers
{
    /// <summary>
    /// A cell-based container identified by Uid.
    /// </summary>
    [Il2CppDummyDll.Token(Token = "0x200028B")]
    public interface IStorage : IEnumerable<Cell>
    {
        [Il2CppDummyDll.Token(Token = "0x17000173")]
        string Uid { [Il2CppDummyDll.Token(Token = "0x6000FBB")]get; set; }

        [Il2CppDummyDll.Token(Token = "0x17000174")]
        Cell[] Cells { [Il2CppDummyDll.Token(Token = "0x6000FBC")]get; }

        [Il2CppDummyDll.Token(Token = "0x17000175")]
        Cell Selected { [Il2CppDummyDll.Token(Token = "0x6000FBD")]get; }

        [Il2CppDummyDll.Token(Token = "0x17000176")]
        int Length { [Il2CppDummyDll.Token(Token = "0x6000FBE")]get; }

        /// <summary>
        /// Looks up a cell by ThingType.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x6000FBF")]
        Cell Find(ThingType kind);

        /// <summary>
        /// hardReset defaults to false, so a plain Clear() is the soft variant.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x6000FC0")]
        void Clear(bool hardReset = false);

        /// <summary>
        /// Subscribe with Listen and remove the same delegate with Unlisten so a callback is not
        /// left attached.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x6000FC1")]
        void Listen(Action callback);

        [Il2CppDummyDll.Token(Token = "0x6000FC2")]
        void Unlisten(Action callback);

        /// <summary>
        /// Fire presumably notifies the callbacks registered with Listen.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x6000FC3")]
        void Fire();

        /// <summary>
        /// Changes the cell count; Length reports it.
        /// </summary>
        [Il2CppDummyDll.Token(Token = "0x6000FC4")]
        void Resize(int value);

        /// <summary>
        /// How many cells are open (not blocked).
        /// </summary>
        int Unlocked { get; }

        /// <summary>
        /// The storage's settings with its cells, as it is saved.
        /// </summary>
        Storage.Settings Model { get; }

        /// <summary>
        /// The stack container that reads and edits this storage.
        /// </summary>
        StackContainer Container { get; set; }

        Cell this[int index] { get; }

        /// <summary>
        /// Each cell's content with its quantity, in cell order.
        /// </summary>
        IEnumerable<(CellContent, int)> Items { get; }

        /// <summary>
        /// Moves the things of the storage with that uid into this one's free cells.
        /// </summary>
        void Merge(string uid);

        /// <summary>
        /// Adds count open cells at the end.
        /// </summary>
        void Open(int count);

        /// <summary>
        /// Writes the content (its thing and quantity) with the durability into the cell at index.
        /// </summary>
        void Set(CellContent value, int durability, int index);

        /// <summary>
        /// The equipment's cells by the cloth worn in them, and its items (none for an empty cell).
        /// </summary>
        bool Empty(Survival.Player3d.ClothType type) => (int)type >= Length || this[(int)type] == null || this[(int)type].IsEmpty();

        Things.Models.Item Get(Survival.Player3d.ClothType type) => Empty(type) ? null : this[(int)type].Thing;

        Things.Models.Item[] Objects => Cells.Select(c => c.IsEmpty() ? null : c.Thing).ToArray();

        /// <summary>
        /// Puts one of the item in the first free cell.
        /// </summary>
        void Put(Things.Models.Item item) => Cells.FirstOrDefault(c => c.IsEmpty() && c.IsActivated)?.Put(item);

        /// <summary>
        /// The storage's name (its uid) and how many of its cells are open.
        /// </summary>
        string Name => Uid;

        int Count => Unlocked;

        /// <summary>
        /// The cells the storage of that uid has among its own.
        /// </summary>
        Cell[] GetCells(string uid) => Cells.Where(c => c.Uid == uid).ToArray();

        CellContent GetCell(int index) => this[index].Value;

        /// <summary>
        /// Told, with the place and the storage, as one of its cells is clicked or dragged; the filter of
        /// what may be taken from (or put into) its cells.
        /// </summary>
        CellEvent OnClick => CellEvent.Of(this).Click;

        CellEvent OnDragDrop => CellEvent.Of(this).DragDrop;

        Func<Cell, int, CellContainer, bool> PutFilter => CellEvent.Of(this).Filter;

        void SetFilter(Func<Cell, int, CellContainer, bool> filter) => CellEvent.Of(this).Filter = filter;

        /// <summary>
        /// Throws away what the cell holds.
        /// </summary>
        void Remove(Cell cell) => cell.Clear();

        /// <summary>
        /// Whether no open cell is free; whether its things are found through the storages it holds; its cells
        /// as the inventory's tabs read them; the item put into the cell at index.
        /// </summary>
        bool IsFull => Cells.All(c => !c.IsActivated || !c.IsEmpty());

        bool AllowDirectTake => false;

        Cell[] ItemInfos => Cells;

        void SetItem(Item item, int index) => this[index].Put(item);

        /// <summary>
        /// How many things it holds; what capacity it has (a burner's fuel: its count at most, asked
        /// each time), none for plain cells.
        /// </summary>
        int GetFutureCount() => Cells.Where(c => !c.IsEmpty()).Sum(c => c.Quantity);

        System.Func<int> Capacity => null;

        /// <summary>
        /// How many more of the thing it takes: up to its capacity where it has one, else its cells' room.
        /// </summary>
        int GetMaxCountToFit(string uid) => Capacity != null ? Math.Max(0, Capacity() - GetFutureCount())
            : Cells.Sum(c => c.IsEmpty() ? ((ThingType)uid).MaxQuantity : c.Contains(uid) ? c.StackSize - c.Quantity : 0);

        /// <summary>
        /// Takes count of the thing from its cells, the first first.
        /// </summary>
        void Remove(string uid, long count)
        {
            foreach (var cell in Cells.Where(c => c.Contains(uid)))
            {
                var take = (int)Math.Min(count, cell.Quantity);
                cell.Remove(take);
                count -= take;
            }
            Fire();
        }

        /// <summary>
        /// The storage as that type, or the container that reads it.
        /// </summary>
        T Find<T>() where T : class => this as T ?? Container as T;

        /// <summary>
        /// Drops every listener.
        /// </summary>
        void Unlisten() { }

        /// <summary>
        /// Its cells as a query; a cell left with none of its thing is emptied (clean); each of its
        /// cells holding more than one gives the rest back to the backpack (into that cell of it, or
        /// a free one).
        /// </summary>
        IEnumerable<Cell> Query => Cells;

        void Sync(bool clean)
        {
            if (clean)
                foreach (var cell in Cells.Where(c => c.Thing != null && c.Quantity <= 0))
                    cell.Reset();
        }

        void SplitEach(IStorage backpack, Cell cell)
        {
            foreach (var own in Cells.Where(c => c.Quantity > 1).ToList())
            {
                var rest = own.Quantity - 1;
                var to = cell ?? backpack.Cells.FirstOrDefault(c => c.IsEmpty());
                if (to == null || !to.Put(own.Thing.Uid, rest))
                    continue;
                own.Remove(rest);
                backpack.Fire();
                Fire();
            }
        }

        /// <summary>
        /// What each cell holds, in cell order (null for an empty cell).
        /// </summary>
        Things.Models.Item[] GetAll() => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(Cells, c => c.Thing));

        /// <summary>
        /// The belt's special items kept over this storage.
        /// </summary>
        Survival.Controllers.BeltController this[string key] => Survival.Controllers.BeltController.Of(this);

        /// <summary>
        /// The keys of the things chosen in it (none: any).
        /// </summary>
        string[] Keys { get; set; }
    }
}
