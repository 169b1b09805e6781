/*
 * Shows an IStorage as a list of drag cells, growing and shrinking the visible set to a count
 * worked out from the storage and keeping hidden cells under a holder object for reuse. Cells come
 * from a prefab through the injected DiContainer, from children of _place when _cellsInChilds is
 * set, or as clones of an existing cell. Initialize stores the storage, builds the cells and
 * subscribes Refresh to it. Refresh rebinds each shown cell to its storage index and re-listens
 * with the OnClick, OnUp and DragItem fields when they are set.
 */
using Containers;
using Containers.Models;
using Survival.Widgets.UI;
using Survival.Widgets.UI.Cells_Controllers;
using System;
using System.Collections.Generic;
using System.Linq;
using Survival.Windows.Panels.NewStations.Burner;
using UnityEngine;
using Zenject;

namespace Survival.Widgets
{
    public class UIDragContainerDisplay : MonoBehaviour
    {
        [SerializeField] private AbstractDragCell _prefab;
        [SerializeField, Header("Если выбрано, то создаст ячейки из child объектов")] 
        private Transform _place;
        [SerializeField, Header("Использовать ячейки, что лежат внутри")] 
        private bool _cellsInChilds;

        private IStorage _storage;
        public readonly List<AbstractDragCell> Cells = new List<AbstractDragCell>();

        [Inject] private DiContainer _di;
        private Transform _container;
        
        private int _length;

        public IStorage Storage => _storage;
        public int Length => _length;

        public void Initialize(IStorage storage, bool withEmptyCells = true)
        {
            _storage = storage;

            var count = _storage.Length;
            var amountWithoutBlocked = LenCellWithoutBlocked(_storage.Cells);
            var amountNotEmpty = _storage.Cells.Count(x => !x.IsEmpty());
            var amountNotBlockedOrNotEmpty = LenCellWithoutBlocked(_storage.Cells.Where(x => !x.IsEmpty()).ToList());
            var empty = amountWithoutBlocked - amountNotEmpty;
            // When unblocked cells outnumber filled ones, count becomes the number of cells that
            // are both filled and unblocked; otherwise it stays Length. Example: 10 cells, 2
            // blocked and empty, 3 filled: unblocked 8, filled 3, empty 5, so count = 10 - (10 -
            // 3) = 3.
            count -= empty > 0 ? _storage.Length - amountNotBlockedOrNotEmpty : 0;
            Build(count);

            _storage.Listen(Refresh);
        }

        private int LenCellWithoutBlocked(IEnumerable<Cell> cells)
        {
            return cells.Count(x => !x.IsBlocked);
        }

        /// <summary>
        /// Builds to exactly length cells and records that number as _length, without the
        /// filled-and-blocked count rule.
        /// </summary>
        public void Initialize(IStorage storage, int length)
        {
            _storage = storage;
            _length = length;
            Build(_length);
            _storage.Listen(Refresh);
        }

        private void Build(int count)
        {
            // Cells counted as shown are the active ones less CellsRemovedAmount from
            // IDragContainerOptionals, floored at 0; the service is resolved again on each Build.
            int length = Mathf.Max(0, Cells.Count(x => x.gameObject.activeInHierarchy) - (int)_di.Resolve<IDragContainerOptionals>().CellsRemovedAmount);

            if (length != count)
            {
                if (length < count)
                {
                    int remainder = count - length;
                    for (int i = 0; i < remainder; i++)
                    {
                        if (!_cellsInChilds)
                            Get();
                        else
                        {
                            // With child cells, the children up to count that the list does not
                            // hold yet are taken at once and the loop stops, so each is added once.
                            CreateFromChilds(count);
                            return;
                        }
                    }
                }
                else
                {
                    int remainder = length - count;
                    for (int i = remainder; i >  0; i--)
                    {
                        var cell = Cells[count + i - 1];
                        // A cell tied to an existing cell drops that link from the scene's
                        // DragItemController before it is hidden.
                        if(cell.ExistingCell)
                            FindObjectOfType<DragItemController>().CellsExisting.Remove(cell.ExistingCell);
                        cell.gameObject.SetActive(false);
                        cell.transform.SetParent(_container);
                    }
                }
            }
        }

        /// <summary>
        /// _place must have at least count children; each one past those the list holds is read
        /// as a drag cell.
        /// </summary>
        private void CreateFromChilds(int count)
        {
            if (_place)
            {
                // Starting at Cells.Count skips children already listed, so a second call with the
                // same count adds nothing.
                for (var i = Cells.Count; i < count; i++)
                {
                    var cell = _place.GetChild(i).GetComponent<AbstractDragCell>();
                    AddCellInList(cell);
                }
            }
        }

        private AbstractDragCell Get()
        {
            var amountHide = Cells.Count(x => !x.gameObject.activeInHierarchy);

            if (!_container)
            {
                _container = new GameObject("ContainerUnusedCells").transform;
                _container.parent = transform.parent;
            }

            if (amountHide == 0)
            {
                return Create();
            }

            var cell = Cells.First(x => !x.gameObject.activeInHierarchy);
            cell.gameObject.SetActive(true);
            cell.transform.SetParent(transform, false);
            cell.transform.SetAsLastSibling();
            return cell;
        }
        
        public void AddCell(UIDragItemCell existingCell)
        {
            CreateExisting(existingCell);
        }

        private UIDragItemCell CreateExisting(UIDragItemCell existingCell)
        {
            // The clone is made by Unity's Instantiate and not through the DiContainer;
            // InjectCells can inject every listed cell afterwards.
            var cell = Instantiate(existingCell, transform);
            AddCellInList(cell);

            return cell;
        }

        private AbstractDragCell Create()
        {
            var cell = _di.Instantiate<AbstractDragCell>(_prefab, transform);
            AddCellInList(cell);

            return cell;
        }

        private void AddCellInList(AbstractDragCell cell)
        {
            Cells.Add(cell);
            cell._container = _container;
        }

        public void Refresh()
        {
            var count = _storage.Length;
            var amountWithoutBlocked = LenCellWithoutBlocked(_storage.Cells);
            var amountNotEmpty = _storage.Cells.Count(x => !x.IsEmpty());
            var amountNotBlockedOrNotEmpty = LenCellWithoutBlocked(_storage.Cells.Where(x => !x.IsEmpty()).ToList());
            var empty = amountWithoutBlocked - amountNotEmpty;
            count -= empty > 0 ? _storage.Length - amountNotBlockedOrNotEmpty : 0;

            Build(count);

            count = Mathf.Min(count, Cells.Count); //Защита от багов в случае, еси вдруг ячеек меньше, чем должно

            for (int i = 0; i < count; i++)
            {
                var cells = _storage.Cells;
                var cell = Cells[i];
                cell.Set(i, _storage);
                // A cell shown listens again: a release leaves it still until it does.
                if (OnClick != null || OnUp != null)
                    cell.Listen(OnClick, OnUp, DragItem);
            }
        }

        public void Listen(Action<int, IStorage> onClick, Action<int, IStorage> onDrag, UIDragItem dragItem)
        {
            // Every listed cell gets the handlers, hidden ones included.
            for (int i = 0; i < Cells.Count; i++)
            {
                Cells[i].Listen(onClick, onDrag, dragItem);
            }
        }

        public void Unlisten()
        {
            // FindObjectsOfType returns the active AbstractDragCell objects of the whole scene, so
            // cells of other displays are unlistened too, while hidden cells of this one are not.
            var cells = UnityEngine.Object.FindObjectsOfType(typeof(AbstractDragCell));
            for (var i = 0; i < cells.Length; i++)
            {
                ((AbstractDragCell)cells[i]).Unlisten();
            }
        }

        public void SetVisible(bool visible)
        {
            foreach (var item in Cells)
            {
                item.SetVisible(visible);
            }
        }

        public void SetCellsDown()
        {
            // Each call moves the display another 300 units down from where it is now.
            transform.localPosition -= new Vector3(0, 300, 0);
        }

        public void InjectCells()
        {
            foreach (var cell in Cells)
            {
                _di.Inject(cell);
            }
        }

        public void HideDurability()
        {
            foreach (var cell in Cells)
            {
                cell.Durability.gameObject.SetActive(false);
            }
        }

        public string Uid { get; set; }

        public InventoryTypes Type { get; set; }

        /// <summary>
        /// What the cells tell when they are clicked and dragged, and the icon a drag moves.
        /// </summary>
        public Action<int, IStorage> OnClick;
        public Action<int, IStorage> OnUp;
        public UIDragItem DragItem;

        public void RefreshStorage(IStorage storage)
        {
            // Initialize builds from the storage and registers Refresh with it again, then Refresh
            // binds the cells.
            Initialize(storage);
            Refresh();
        }

        /// <summary>
        /// Shows dragCount cells of the container (none when it is null), listening as set (see Refresh).
        /// </summary>
        public void InitializeContainer(IStorage containerInfo, int dragCount, UIDragType dragType)
        {
            if (containerInfo == null)
            {
                // With no storage, only empty cells are laid out; Refresh is skipped because it
                // reads _storage.
                _length = dragCount;
                Build(dragCount);
                return;
            }

            // _length keeps dragCount clamped to the storage length, while the Refresh that
            // follows rebuilds to the count it derives from the storage's filled and blocked
            // cells.
            Initialize(containerInfo, Mathf.Min(dragCount, containerInfo.Length));
            Refresh();
        }

        /// <summary>
        /// Hides the cells past the count the display was built for.
        /// </summary>
        public void DisableOverTheCountOfInitializedCells()
        {
            // Cells past _length are hidden but stay under this transform, unlike the cells Build
            // moves to the holder.
            for (int i = _length; i < Cells.Count; i++)
                Cells[i].gameObject.SetActive(false);
        }

        public void CleanUp()
        {
            // Build(0) hides and parks every cell it counts as shown.
            _length = 0;
            Build(0);
        }

        public int GetContainerSize() => _length;

        public void Show(bool visible) => gameObject.SetActive(visible);

        /// <summary>
        /// Returns the cell's world position with z dropped.
        /// </summary>
        public Vector2 GetCellPosition(int index) => Cells[index].transform.position;

        public List<AbstractDragCell> GetCells() => Cells;

        /// <summary>
        /// Where the display's cells are laid.
        /// </summary>
        public Transform Container => transform;

        /// <summary>
        /// Reads component T from each listed cell, hidden ones included; a cell without T gives a
        /// null entry.
        /// </summary>
        public List<T> GetInventory<T>() => Cells.Select(cell => cell.GetComponent<T>()).ToList();

        /// <summary>
        /// Shows every cell of the storage.
        /// </summary>
        public void Set(IStorage storage) => Initialize(storage, storage.Length);

        /// <summary>
        /// Same value as Length and GetContainerSize: the count set by Initialize(storage, length),
        /// InitializeContainer or CleanUp, not the number of cells shown.
        /// </summary>
        public int ItemsCount => Length;

        /// <summary>
        /// A value of the cell's content: "uid" is its item's uid.
        /// </summary>
        public string GetValue(int index, string key) => key == "uid" ? _storage.Cells[index].Item?.Name : null;

        /// <summary>
        /// A cell whose prize is not given yet shows blocked.
        /// </summary>
        public void SetItemParams(int index, bool accepted) => Cells[index].ShowBlocked(!accepted);

        /// <summary>
        /// The last count cells blink (the cells just added).
        /// </summary>
        public void StartBlink(int count)
        {
            // The loop starts at Cells.Count - count, floored at 0, so a count above the list size
            // covers every cell; with 6 cells and count 2, cells 4 and 5 punch their scale by a
            // tenth for 0.3 seconds.
            for (var i = System.Math.Max(0, Cells.Count - count); i < Cells.Count; i++)
                DG.Tweening.ShortcutExtensions.DOPunchScale(Cells[i].transform, Vector3.one * 0.1f, 0.3f);
        }

        /// <summary>
        /// Refresh hands this icon to the cells when it re-listens them.
        /// </summary>
        public void Init(UIDragItem dragItem) => DragItem = dragItem;
    }

    public enum UIDragType
    {
        Inventory,
        Backpack,
        SmallInventory
    }

    public enum InventoryTypes
    {
        Inventory1
    }
}
