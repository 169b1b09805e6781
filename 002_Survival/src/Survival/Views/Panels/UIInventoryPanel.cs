/*
 * Shows the inventory and belt grids, the dublon count, the use, split and remove buttons with
 * their highlight hints, and an inventory-full message. Listen wraps every grid cell in an
 * InteractableComponentInventory and registers it with the injected selector. Selecting an item
 * then lights the use and split hints based on its item type. Unlisten removes those components
 * from the selector. RefreshInteractable reads the storages stored by SetInventory and SetBelt, so
 * those calls must come first. It registers extra components for cells whose first item carries a
 * non-empty ObjectAccessibility value. Awake creates the lists that the other methods fill.
 */
using System;
using System.Collections.Generic;
using Acme.Gui.Abstractions;
using InteractableInterface.StandartView;
using Other;
using Survival.Widgets;
using Survival.Widgets.UI.Button;
using UnityEngine;
using UnityEngine.UI;
using Zenject;

namespace Survival.Views.Panels
{
    public class UIInventoryPanel : AbstractPanel
    {
        [SerializeField] private UIDragContainerDisplay _inventory;
        [SerializeField] private UIDragContainerDisplay _belt;
        [SerializeField] private Text _dublon;
        [SerializeField] private UISimpleButton _use;
        [SerializeField] private UISimpleButton _split;
        [SerializeField] private UISimpleButton _remove;
        [SerializeField] private UIElementHighlight _useButton;
        [SerializeField] private UIElementHighlight _splitButton;
        [SerializeField] private UIElementHighlight _removeButton;
        [SerializeField] private Text _inventoryFull;
        
        /// <summary>
        /// Receives every interactable component built in this class, both the cell wrappers and
        /// the accessibility components.
        /// </summary>
        [Inject] private InteractableSelecterInventory _selecterInventory;
        /// <summary>
        /// ItemsTypeController is resolved from the container each time a selection happens, not
        /// cached.
        /// </summary>
        [Inject] private DiContainer _di;

        private Containers.IStorage _inventoryStorage;
        private Containers.IStorage _beltStorage;
        private List<InteractableComponentInventory> _interactableList;
        private List<InteractableComponent> _inventorySimple;
        private List<InteractableComponent> _beltSimple;
        
        private void Awake()
        {
            _interactableList = new List<InteractableComponentInventory>();
            _inventorySimple = new List<InteractableComponent>();
            _beltSimple = new List<InteractableComponent>();
        }

        /// <summary>
        /// Each cell is cast to UIDragItemCell; a cell of any other type throws
        /// InvalidCastException.
        /// </summary>
        private void InitializeInteractableInventory()
        {
            foreach (var drag in _inventory.Cells)
            {
                var inter = new InteractableComponentInventory((Survival.Widgets.UI.Cells_Controllers.UIDragItemCell)drag);

                // On selection, the use and split hints light up only when the item's type has
                // two essences or more.
                inter.OnSelect += obj =>
                    {
                        // The hints light only when the item type has two or more essences: 0 or 1
                        // essence turns them off, and 2 turns them on. Split always follows use.
                        _useButton.Highlight = !(_di.Resolve<ItemsTypeController>().GetTypeOfItem(obj.LastCell.Model).Essences.Count<2);
                        _splitButton.Highlight = _useButton.Highlight;
                    };
                _selecterInventory.AddInteractableComponentSimple(inter);
                _interactableList.Add(inter);
            }
        }

        /// <summary>
        /// Same as the inventory pass. Both go into _interactableList so that Unlisten removes them
        /// together.
        /// </summary>
        private void InitializeInteractableBelt()
        {
            foreach (var drag in _belt.Cells)
            {
                var inter = new InteractableComponentInventory((Survival.Widgets.UI.Cells_Controllers.UIDragItemCell)drag);

                inter.OnSelect += obj =>
                {
                    _useButton.Highlight = !(_di.Resolve<ItemsTypeController>().GetTypeOfItem(obj.LastCell.Model).Essences.Count<2);
                    _splitButton.Highlight = _useButton.Highlight;
                };
                
                _selecterInventory.AddInteractableComponentSimple(inter);
                _interactableList.Add(inter);
            }
        }

        public void SetInventory(Containers.IStorage storage)
        {
            _inventory.Set(storage);
            _inventoryStorage = storage;
        }

        public void SetBelt(Containers.IStorage storage)
        {
            _belt.Set(storage);
            _beltStorage = storage;
        }

        /// <summary>
        /// Every call builds and registers a new set of cell components before wiring the grid and
        /// button callbacks.
        /// </summary>
        public void Listen(Action<int, Containers.IStorage> onInventory, Action<int, Containers.IStorage> onInventoryDrag, Action<int, Containers.IStorage> onBelt, Action<int, Containers.IStorage> onBeltDrag, Action onUse, Action onSplit, Action onRemove, UIDragItem dragItem)
        {
            InitializeInteractableInventory();
            InitializeInteractableBelt();
            _inventory.Listen(onInventory, onInventoryDrag, dragItem);
            _belt.Listen(onBelt, onBeltDrag, dragItem);
            _use.Listen(onUse);
            _split.Listen(onSplit);
            _remove.Listen(onRemove);
        }

        /// <summary>
        /// Removes only the cell components created by Listen. The grid and button callbacks and
        /// the accessibility components are not detached here.
        /// </summary>
        public override void Unlisten()
        {
            foreach (var interactableComponentInventory in _interactableList)
            {
                _selecterInventory.DeleteInteractableComponentSimple(interactableComponentInventory);
            }
        }

        public void SetDublon(int count)
        {
            _dublon.text = $"{count}";
        }
        
        public void Refresh()
        {
            _inventory.Refresh();
            _belt.Refresh();
        }

        /// <summary>
        /// Reads Segments[0] of every cell, so each cell must have at least one segment. Component
        /// ids come from the list count, not the cell index. For example, if only cells 0 and 3
        /// qualify, they get ids 0 and 1 while their labels are formatted with 0 and 3.
        /// </summary>
        private void RefreshInteractable()
        {
            _inventorySimple.Clear();
            for (var i = 0; i < _inventoryStorage.Count; i++)
            {
                // A for-loop variable is shared across iterations, so the closure captures this
                // copy; capturing i would make every lambda read the final count.
                var index = i;
                // The value must be a string; any other type makes the cast throw.
                if (_inventoryStorage.GetCell(i).Items.Segments[0]
                        .Essences.TryGetValue(typeof(ObjectAccessibility), out var value) &&
                    (string) value.GetValue() != String.Empty)
                {
                    InteractableComponent inter = new InteractableComponent(_inventorySimple.Count,
                        this._inventoryStorage.GetCell(i).StringRef().Models.Format(i),
                        (value as ObjectAccessibility).OnObj);
                    // obj.Item2 is looked up among the inventory cells first, then the belt cells.
                    // The image transform of the matching cell becomes obj.Item1.AdjustedPosition.
                    // Unity's implicit bool treats a missing match as false.
                    inter.ActivateDataAction = (obj) =>
                    {
                        var inCell = (_inventory.Cells.Find(f => f.gameObject == obj.Item2));
                        if (inCell)
                        {
                            obj.Item1.AdjustedPosition = inCell.Image.transform;
                        }
                        else
                        {
                            var slotBelt = _belt.Cells.Find(f => f.gameObject == obj.Item2);
                            if (slotBelt) obj.Item1.AdjustedPosition = slotBelt.Image.transform;
                        }

                        // The highlight is worked out when the component is activated, from
                        // whatever item is in the cell at that moment.
                        _useButton.Highlight = !(_di.Resolve<ItemsTypeController>()
                            .GetTypeOfItem(_inventoryStorage.GetCell(index).Items.Segments[0]).Essences.Count < 2);
                        _splitButton.Highlight = _useButton.Highlight;
                    };
                    _inventorySimple.Add(inter);
                }
            }

            foreach (var inventoryInter in _inventorySimple)
            {
                _selecterInventory.AddInteractableComponentSimple(inventoryInter);
            }
            
            // The belt pass mirrors the inventory pass but searches the belt cells first. Its ids
            // restart at 0, so belt and inventory components can share an id.
            _beltSimple.Clear();
            for (var i = 0; i < _beltStorage.Count; i++)
            {
                var index = i;
                if (_beltStorage.GetCell(i).Items.Segments[0]
                        .Essences.TryGetValue(typeof(ObjectAccessibility), out var value) &&
                    (string) value.GetValue() != String.Empty)
                {
                    InteractableComponent inter = new InteractableComponent(_beltSimple.Count, this._beltStorage.GetCell(i).StringRef().Models.Format(i),
                        (value as ObjectAccessibility).OnObj);
                    inter.ActivateDataAction = (obj) =>
                    {
                        var inCell = _belt.Cells.Find(f => f.gameObject == obj.Item2);
                        if (inCell) obj.Item1.AdjustedPosition = inCell.Image.transform;
                        else
                        {
                            var inCellInv = _inventory.Cells.Find(f => f.gameObject == obj.Item2);
                            if (inCellInv) obj.Item1.AdjustedPosition = inCellInv.Image.transform;
                        }
                        
                        _useButton.Highlight = !(_di.Resolve<ItemsTypeController>()
                            .GetTypeOfItem(_beltStorage.GetCell(index).Items.Segments[0]).Essences.Count < 2);
                        _splitButton.Highlight = _useButton.Highlight;
                    };
                    _beltSimple.Add(inter);
                }
            }

            foreach (var beltInter in _beltSimple)
            {
                _selecterInventory.AddInteractableComponentSimple(beltInter);
            }
        }
        
        public void SetUse(bool actual)
        {
            _use.gameObject.SetActive(actual);
        }

        public void SetSplit(bool actual)
        {
            _split.gameObject.SetActive(actual);
        }

        public void SetRemove(bool actual)
        {
            _remove.gameObject.SetActive(actual);
        }

        public void Deselect()
        {
            // Transform.Find with a plain name searches direct children only. The null-conditional
            // operator skips a grid that has no such child.
            _inventory.transform.Find("SeleсtedUnitVFX")?.gameObject.SetActive(false);
            _belt.transform.Find("SeleсtedUnitVFX")?.gameObject.SetActive(false);
        }

        public bool IsActive()
        {
            // Returns false when this object or any of its parents is inactive.
            return this.gameObject.activeInHierarchy;
        }

        public void ShowInventoryFull(bool cond)
        {
            _inventoryFull.gameObject.SetActive(cond);
        }
    }
}
