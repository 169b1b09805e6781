/*
 * Implements IStorage for the container by forwarding each member to the Storage it was built
 * with, so a container can be passed wherever a storage is expected. Only Container differs: it
 * returns this object when it is a StackContainer, and the storage's container otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Containers.Models;
using Things.Models;

namespace Containers.Controllers {
    public abstract partial class AbstractContainer : IStorage {
        /// <summary>
        /// Told when the container's cells change.
        /// </summary>
        public Action OnChanged;

        /// <summary>
        /// Told the thing types of the selected cells when a cell is selected.
        /// </summary>
        public Action<ThingType[]> OnSelect;

        /// <summary>
        /// The storage's cells by their place, in storage order (combined storages repeat cell indexes).
        /// </summary>
        protected Dictionary<int, Cell> _items => Storage.Cells.Select((cell, i) => (cell, i)).ToDictionary(x => x.i, x => x.cell);

        /// <summary>
        /// The same storage object under another name.
        /// </summary>
        protected IStorage _model => Storage;

        protected AbstractContainer(IStorage storage)
        {
            // Storage is set once here, and every member below depends on it.
            Storage = storage;
        }

        public string Uid { get => Storage.Uid; set => Storage.Uid = value; }

        public Cell[] Cells => Storage.Cells;

        /// <summary>
        /// Explicit implementations such as this one are reachable only through an IStorage
        /// reference.
        /// </summary>
        Cell IStorage.Selected => Storage.Selected;

        public int Length => Storage.Length;

        public int Unlocked => Storage.Unlocked;

        public Storage.Settings Model => Storage.Model;

        /// <summary>
        /// The setter always writes the storage's Container, which the getter of a StackContainer
        /// never reads back.
        /// </summary>
        public StackContainer Container { get => this as StackContainer ?? Storage.Container; set => Storage.Container = value; }

        public Cell this[int index] => Storage[index];

        IEnumerable<(CellContent, int)> IStorage.Items => Storage.Items;

        public Cell Find(ThingType kind) => Storage.Find(kind);

        void IStorage.Clear(bool hardReset) => Storage.Clear(hardReset);

        public void Fire() => Storage.Fire();

        public void Resize(int value) => Storage.Resize(value);

        public void Merge(string uid) => Storage.Merge(uid);

        public void Open(int count) => Storage.Open(count);

        public void Set(CellContent value, int durability, int index) => Storage.Set(value, durability, index);

        public IEnumerator<Cell> GetEnumerator() => Storage.GetEnumerator();

        /// <summary>
        /// The non-generic enumerator reuses the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Unlisten() => Storage.Unlisten();

        public string[] Keys { get => Storage.Keys; set => Storage.Keys = value; }
    }
}
