/*
 * Wraps an IStorage and answers questions about its cells: whether any cell holds a given thing
 * type, description or use, where the first open empty cell is, and whether the open cells are all
 * full. Clearing, deselecting and change listening are passed through to the storage.
 */
using System;
using System.Linq;
using Things.Enums;
using Things.Models;
using Cell = Containers.Models.Cell;

namespace Containers.Controllers {
    public abstract partial class AbstractContainer {
        public readonly IStorage Storage;
        protected readonly Items _database = Items.Instance;

        public Cell Selected() => Storage.Selected;

        public bool Contains(ThingType value) => Storage.Cells.Any(t => t != null && t.Item != null && t.Item.Type == value);
        public bool Contains(string value) => Storage.Cells.Any(t => t.Item != null && t.Item.Description == value);

        public bool ContainsThingUse(ThingUse value) =>
            Storage.Cells.Any(t => t.Item != null && t.Item.Type.Uses == value);

        public void Clear() => Storage.Clear();
        public void ClearAll() => Storage.Clear(true);

        /// <summary>
        /// Gives -1 when no activated cell is empty. Locked cells are skipped here and in Full, so
        /// a storage whose cells are all locked counts as full.
        /// </summary>
        public int Empty() => Storage.Cells.FirstOrDefault(cell => cell.IsEmpty() && cell.IsActivated)?.Index ?? -1;
        public bool Full() => Storage.Cells.All(cell => cell.IsFull() || !cell.IsActivated);

        public void Deselect() => Storage.Cells.FirstOrDefault(cell => cell.IsSelected)?.Deselect();

        public void Listen(Action callback) => Storage.Listen(callback);

        public void Unlisten(Action callback) => Storage.Unlisten(callback);
    }
}
