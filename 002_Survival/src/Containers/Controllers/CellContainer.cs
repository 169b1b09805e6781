/*
 * Adds index-based work on one storage's cells on top of the base container: putting, removing,
 * swapping, merging stacks of one thing type, and selecting. SwapOrCombine merges two cells'
 * stacks up to the type's MaxQuantity, or else swaps them. When either cell has a case, clicker,
 * storage or potions uid, it finds the target container through Containers.Storages. Changes reach
 * listeners through a storage's Fire. OnUpdateCell turns each such notification into one call per
 * cell index. Click filters are gathered in a list with no duplicates.
 */
using System;
using System.Linq;
using UnityEngine;
using Survival.Game.Audio;
using Things.Enums;
using Things.Models;
using Storage = Containers.Models.Storage;
using Cell = Containers.Models.Cell;

namespace Containers.Controllers {

    public class CellContainer : AbstractContainer {
        public CellContainer(IStorage storage) : base(storage) {
        }

        public CellContainer(Storage.Settings settings) : this(new Storage(settings)) {
        }

        /// <summary>
        /// A container over length cells of the model, the first unlocked of them open.
        /// </summary>
        public CellContainer(Storage.Settings model, int length, int unlocked) : this(new Storage(model, length, unlocked)) {
        }

        /// <summary>
        /// Check turns an out-of-range index or a null cell into false instead of an exception,
        /// before the cell's own Put runs.
        /// </summary>
        public bool Put(int index, ThingType thing, int count = 1) => Check(index) && Storage.Cells[index].Put(thing, count);
        public int FindFirstEmpty() => Storage.Cells.FirstOrDefault(cell => cell.IsEmpty() && cell.IsActivated)?.Index ?? -1;
        public bool Remove(int index, ThingType thing, int count = 1) => Check(index) && Storage.Cells[index].Remove(thing, count);

        public bool Swap(int a, Cell other) {
            // Only a swap that succeeds fires the storage, so listeners are not told about failed
            // attempts.
            if (a < 0 || a >= Storage.Cells.Length || other == null) return false;
            bool result = Check(a) && Storage.Cells[a].Swap(other);
            if (result) Storage.Fire();
            return result;
        }

        /// <summary>
        /// Merges the two stacks when both cells hold items of the same type, and swaps them
        /// otherwise. The swap goes through the given container, or through the one found for a
        /// case, clicker, storage or potions cell.
        /// </summary>
        public bool SwapOrCombine(int a, Cell other, CellContainer container) {
            if (a < 0 || a >= Storage.Cells.Length || other == null) return false;
            Cell myCell = Storage.Cells[a];
            var bothItems = new[] {myCell.Item, other.Item};
            // Groups the non-null items by type. If both cells hold type W, there is one group of
            // two and item is that pair. If the types differ or a cell is empty, every group has
            // one entry, item is null, and the code falls through to swapping.
            var thingInfos = bothItems.Where(item => item != null).Select(item => item.Type).Distinct().ToArray();
            var things = thingInfos.Select(it => bothItems.Where(thing => thing != null && thing.Type == it).ToArray())
                .ToArray();
            var item = things.FirstOrDefault(th => th.Length > 1);
            // The special cell's partner uid is looked up in Containers.Storages, and that
            // storage's container replaces the one passed in. If the lookup finds nothing, old
            // becomes false and the passed container stays.
            bool old = myCell.Uid is CellUid.Case or CellUid.Clicker or CellUid.Storage or CellUid.Potions ||
                       other.Uid is CellUid.Case or CellUid.Clicker or CellUid.Storage or CellUid.Potions;
            Cell oldCell = null;
            if (old) {
                string ouid;
                if (myCell.Uid is CellUid.Case or CellUid.Clicker or CellUid.Storage or CellUid.Potions) {
                    ouid = other.Uid;
                    oldCell = myCell;
                } else {
                    ouid = myCell.Uid;
                    oldCell = other;
                }
                Containers.Storages.TryGetValue(ouid, out var st);
                if (st != null) container = st.Container;
                old = st != null;
            }
            if (container == null) return false;
            if (item != null) {
                int item1 = myCell.Count;
                int item2 = other.Count;
                int combined = item1 + item2;
                // Both cells are emptied and their counts summed, then capped at MaxQuantity. For
                // example, 7 + 8 with a maximum of 10 gives item1 = 10 and item2 = 5.
                if (old) {
                    var result = myCell.Clean() + other.Clean();
                    combined = Math.Min(result, item[0].Type.MaxQuantity);
                    item2 = result - combined;
                    item1 = combined;
                } else if (combined > item[0].Type.MaxQuantity) {
                    item1 = item[0].Type.MaxQuantity;
                    item2 = Math.Min(
                        myCell.SetFree(myCell.Item == item[0] ? item2 : item1),
                        other.SetFree(other.Item == item[0] ? item2 : item1)
                    );
                } else {
                    // Everything fits in the first stack; the second cell is emptied.
                    item2 = 0;
                    item1 = combined;
                    myCell.Clean();
                    other.Clear();
                }

                // item1 goes into whichever cell holds item[0], and item2 into whichever holds
                // item[1].
                if (item1 > 0) {
                    if (myCell.Item == item[0]) myCell.Put(item[0], item1);
                    if (other.Item == item[0]) other.Put(item[0], item1);
                }
                if (item2 > 0) {
                    if (myCell.Item == item[1]) myCell.Put(item[1], item2);
                    if (other.Item == item[1]) other.Put(item[1], item2);
                }
                // The case, storage or potions cell is emptied after the merge. A clicker cell
                // keeps its contents.
                if (oldCell != null && oldCell.Uid != CellUid.Clicker) oldCell.Clear();
                // The notification goes to the resolved container's storage, which need not be
                // this one.
                container.Storage.Fire();
                return true;
            }
            // Here backup equals a, because FindFirstEmpty and Empty run the same query. The
            // fallback moves cells through the target's first empty slot in a fixed order and
            // stops with false at the first step that fails.
            bool intoFirstEmpty = Empty() == a;
            if (intoFirstEmpty && !container.Swap(a, other)) {
                int backup = FindFirstEmpty();
                if (container.FindFirstEmpty() is var first and >= 0) {
                    Swap(backup, other);
                    if (!container.Swap(a, other)) return false;
                    if (!container.Swap(first, myCell)) return false;
                    if (!Swap(backup, myCell)) return false;
                } else return false;
            }
            // When a is not the first empty slot, one swap through the container decides the
            // result.
            if (!intoFirstEmpty && !container.Swap(a, other)) return false;
            return true;
        }

        /// <summary>
        /// Moves up to maxToFit from this container's cell a into from, and does nothing unless
        /// both cells hold items of the same type.
        /// </summary>
        public void CombineToMaxFit(int a, Cell from, int maxToFit) {
            if (a < 0 || a >= Storage.Cells.Length || from == null) {
                Debug.Log("out");
                return;
            }
            Cell myCell = Storage.Cells[a];
            var bothItems = new[] {myCell.Item, from.Item};
            var thingInfos = bothItems.Where(item => item != null).Select(item => item.Type).Distinct().ToArray();
            var things = thingInfos.Select(it => bothItems.Where(thing => thing != null && thing.Type  == it).ToArray())
                .ToArray();
            var item = things.FirstOrDefault(th => th.Length > 1);
            if (item == null) return;
            Debug.Log(2);
            int item1 = myCell.Count;
            int item2 = from.Count;
            int combined = item1 + item2;
            if (combined > maxToFit) {
                item1 = maxToFit;
                item2 = Math.Min(myCell.SetFree(myCell.Item == item[0] ? item2 : item1),
                    from.SetFree(from.Item == item[0] ? item2 : item1));
            } else {
                item2 = 0;
                item1 = 0;
            }
            // For example, myCell at 5, from at 3 and maxToFit 4 move 4 units, leaving 1 and 7. A
            // cell brought down to zero is freed.
            int some = Math.Min(maxToFit, myCell.Count);
            myCell.Count -= some;
            from.Count += some;
            item1 -= some;
            if (myCell.Count == 0) myCell.Free();
            if (item2 > 0) {
                myCell.Put(item[0], item2);
                if (from.Item == item[1]) from.Put(item[1], item1);
            }
            // Only this container's storage is fired, even though from may belong to another.
            Storage.Fire();
        }

        /// <summary>
        /// The click sound plays only for a cell that has something in it. An invalid index is
        /// ignored silently.
        /// </summary>
        public void Select(int index) {
            if (!Check(index)) return;
            if (!Storage.Cells[index].IsEmpty())
                CommonAudio.PlayClick();
            Storage.Cells[index].Select();
        }

        public void Deselect(int index) {
            if (!Check(index)) return;
            Storage.Cells[index].Deselect();
        } 

        public int GetIndex(Cell cell) {
            // Gives -1 when the cell is not among this storage's cells.
            return Storage.Cells.FirstOrDefault(c => c == cell)?.Index ?? -1;
        }
        
        /// <summary>
        /// Gives every cell the storage's uid and its place, as after a merge of storages.
        /// </summary>
        public void Init() {
            for (int i = 0; i < Storage.Cells.Length; i++) {
                Storage.Cells[i].Uid = Storage.Uid;
                Storage.Cells[i].Index = i;
            }
        }

        private bool Check(int index) {
            if (index < 0 || index >= Storage.Cells.Length) return false;
            return Storage.Cells[index] != null;
        }

        /// <summary>
        /// The item of each cell, null where the cell is empty.
        /// </summary>
        public System.Collections.Generic.IList<Item> Items => ((IStorage)this).Objects;

        /// <summary>
        /// Told the index of each cell when the cells change (a put or a storage's Fire).
        /// </summary>
        public event Action<int> OnUpdateCell {
            // UpdateCells is hooked to OnChanged and to storage listening only when the first
            // handler subscribes, and unhooked when the last one leaves. This keeps one
            // registration no matter how many handlers there are.
            add { if (_onUpdateCell == null) { OnChanged += UpdateCells; Listen(UpdateCells); } _onUpdateCell += value; }
            remove { _onUpdateCell -= value; if (_onUpdateCell == null) { OnChanged -= UpdateCells; Unlisten(UpdateCells); } }
        }

        private Action<int> _onUpdateCell;

        /// <summary>
        /// Each notification becomes one call per index: a storage of 12 cells produces 12
        /// invocations.
        /// </summary>
        private void UpdateCells() {
            for (int i = 0; i < Storage.Cells.Length; i++) _onUpdateCell?.Invoke(i);
        }

        /// <summary>
        /// The storage a panel shows this container's cells in, as it is set.
        /// </summary>
        public readonly Observer.Models.Observable<IStorage> OnSetStorage = new Observer.Models.Observable<IStorage>(false);

        public bool Has(Things.Models.Item item) => Storage.Cells.Any(x => x.Thing == item);

        /// <summary>
        /// The kind of container (the collector's output), and the filters its cells' clicks go through
        /// first: a filter that answers false takes the click.
        /// </summary>
        public ContainersTypesEnum Type;
        /// <summary>
        /// Click filters in the order they were added.
        /// </summary>
        private readonly System.Collections.Generic.List<Func<Cell, int, CellContainer, bool>> _cellClicks = new System.Collections.Generic.List<Func<Cell, int, CellContainer, bool>>();

        public void AddCellOnClickAction(Func<Cell, int, CellContainer, bool> filter)
        {
            // A delegate equal to one already in the list is not added again.
            if (!_cellClicks.Contains(filter))
                _cellClicks.Add(filter);
        }
    }
}
