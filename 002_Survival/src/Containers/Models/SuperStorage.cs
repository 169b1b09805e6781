/*
 * Presents several IStorage objects as one storage. Cells is the concatenation of the members'
 * cells, taken at construction and rebuilt by Resize. Selected, Find, Length, Unlocked, Items and
 * enumeration go through the members in order. Merge goes to the first member and Open to the
 * last. Listeners are held in the group's own list and run only when this Fire is called. Resize
 * replaces every member with a new, compacted Storage.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Containers.Controllers;
using System.Linq;
using UnityEngine;
using Things.Models;

namespace Containers.Models {
    public class SuperStorage : IStorage {
        public string Uid { get; set; }
        public Cell[] Cells { get; private set; }
        /// <summary>
        /// The first member with a selection wins.
        /// </summary>
        public Cell Selected => _containers.Where(container => container.Selected != null).Select(container => container.Selected).FirstOrDefault();
        public int Length => _containers.Sum(container => container.Length);
        public List<IStorage> Containers => _containers;
        private readonly List<IStorage> _containers;
        private readonly List<Action> _listeners;

        /// <summary>
        /// Appends a member but leaves Cells unchanged, so the indexer and Set do not reach its
        /// cells until Resize rebuilds Cells.
        /// </summary>
        public void Add(IStorage storage) => _containers.Add(storage);

        public Cell Find(ThingType kind) =>
            _containers.Select(container => container.Find(kind)).FirstOrDefault(cell => cell != null);

        /// <summary>
        /// Gives one entry per full cell, so a type held in several cells appears several times.
        /// </summary>
        public ThingType[] GetThingTypes() =>
            _containers.SelectMany(st =>
                st.Cells.Where(cell => cell != null && cell.IsFull()).
                    Select(cell => cell.Item.Type)).ToArray();

        public void Clear(bool hardReset = false) {
            if (_containers.Count == 0) return;
            _containers.ForEach(container => container.Clear(hardReset));
        }

        public void Listen(Action callback) => _listeners.Add(callback);

        public void Unlisten(Action callback) => _listeners.Remove(callback);

        /// <summary>
        /// Calls only the listeners registered on the group, in the order they were added.
        /// </summary>
        public void Fire() => _listeners.ForEach(callback => callback());

        public void Resize(int delta) {
            IStorage[] newContainers = new IStorage[_containers.Count];
            Cell[] newCells = new Cell[0];
            for (int n = 0; n < _containers.Count; n++) {
                // Each member's length moves by delta within 0 to 20; for example, 18 cells with a
                // delta of 4 become 20. Old cells past the new length are dropped, filled or not.
                int length = Mathf.Clamp(_containers[n].Cells.Length + delta, 0, 20);
                Cell[] cells = new Cell[length];
                for (int i = 0; i < length; i++)
                    cells[i] = (i < _containers[n].Cells.Length ? _containers[n].Cells[i] : new Cell(_containers[n].Uid, i));
                // Moves filled cells to the front in their order and leaves fresh empty cells
                // behind. For example, A, empty, B becomes A, B, new.
                int count = 0;
                for (int i = 0; i < length; i++)
                    if (cells[i].Count > 0) {
                        cells[count] = cells[i];
                        if (count != i)
                            cells[i] = new Cell(_containers[n].Uid, i);
                        count++;
                    }
                int avilable = length - count;
                for (int i = 0; i < length; i++) {
                    cells[i].Uid = _containers[n].Uid;
                    cells[i].Index = i;
                    // Activates every slot in the resized group, filled and empty alike.
                    cells[i].IsActivated = i < count + avilable;
                }
                newCells = newCells.Concat(cells).ToArray();
                // Each member is replaced by a new Storage, so references held to the old member
                // storages no longer reach the group.
                newContainers[n] = new Storage("Cells", _containers[n].Uid, cells);
            }
            Cells = newCells;
            _containers.Clear();
            _containers.AddRange(newContainers);
        }

        public int Unlocked => _containers.Sum(container => container.Unlocked);

        /// <summary>
        /// The group's uid fills both Uid and U. The size is the total of all members.
        /// </summary>
        public Storage.Settings Model => new Storage.Settings { Uid = Uid, U = Uid, Size = Length, UnblockedCells = Unlocked };

        public StackContainer Container { get; set; }

        /// <summary>
        /// Indexes across all members' cells in the combined order.
        /// </summary>
        public Cell this[int index] => Cells[index];

        public IEnumerable<(CellContent, int)> Items => _containers.SelectMany(container => container.Items);

        public void Merge(string uid) => _containers.FirstOrDefault()?.Merge(uid);

        public void Open(int count) => _containers.LastOrDefault()?.Open(count);

        /// <summary>
        /// The index counts across the combined cells. The item is built from the content's uid.
        /// </summary>
        public void Set(CellContent value, int durability, int index) => Cells[index].Set(ThingsFactory.CreateItem(value.Uid), value.Quantity, durability);

        public IEnumerator<Cell> GetEnumerator() => _containers.SelectMany(container => container).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// The storages held as one, in that order; its things are found through them.
        /// </summary>
        public SuperStorage(IEnumerable<IStorage> storages) {
            _containers = storages.ToList();
            _listeners = new List<Action>();
            Cells = _containers.SelectMany(container => container.Cells).ToArray();
        }

        public bool AllowDirectTake => true;

        public string[] Keys { get; set; }
    }
}
