/*
 * A base UI cell that shows one storage slot and turns pointer input into click, drag and drop
 * callbacks. Set binds the cell to an index in an IStorage and passes the slot to the virtual Set
 * for subclasses to draw. Listen stores the callbacks and arms the cell only if the slot exists,
 * is not blocked and is full. While armed, a press fires the click callback and a drag moves the
 * shared UIDragItem image. Releasing disarms the cell, and ending the drag hands the hit object to
 * the end-drag callback and the target cell's drag callback.
 */
using System;
using System.Linq;
using Containers;
using InteractionObjects.LongUnlock;
using Survival.Drag.PlayerBackpacks;
using Survival.Views.HintStatus;
using Survival.Widgets;
using Things.Models;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Zenject;

namespace Survival.Windows.Panels.NewStations.Burner
{
    public abstract partial class AbstractDragCell : MonoBehaviour, IPointerDownHandler, IBeginDragHandler, IDragHandler,
        IPointerUpHandler, IEndDragHandler, IEndDrag
    {
        [SerializeField, Header("-- cell --")]
        protected Image _select;
        [SerializeField]
        protected Image _icon;
        [SerializeField]
        protected Text _label;

        /// <summary>
        /// Click and drag callbacks receive this cell's index and storage, not the item.
        /// </summary>
        private Action<int, IStorage> _onClick;
        private Action<int, IStorage> _onDrag;
        private UIDragItem _dragItem;
        private int _index;
        private IStorage _storage;

        private Action _onBeginDrag;
        private Action<GameObject> _onEndDrag;

        /// <summary>
        /// Gate for click and begin-drag; set by BeginDrag, the protected Listen and InitDragDrop,
        /// and cleared by a pointer release.
        /// </summary>
        protected bool _active;

        protected Item _item;
        public Item Item => _item;     
        
        public abstract void ShowBlocked(bool blocked);
        
        [Inject] private HintStatusManager _hintStatusManager;
        [Inject] private PlayerBackpacksManager _playerBackpacksManager;

        /// <summary>
        /// Empty here; subclasses draw the slot. Called by Set(int, IStorage) after Cell is
        /// assigned.
        /// </summary>
        public virtual void Set(Containers.Models.Cell cell)
        {
        }

        /// <summary>
        /// The cell it shows (set with its place in the storage).
        /// </summary>
        public Containers.Models.Cell Cell { get; private set; }

        /// <summary>
        /// The existing cell this one was copied from, if any.
        /// </summary>
        public Survival.Widgets.UI.Cells_Controllers.UIDragItemCell ExistingCell { get; set; }

        /// <summary>
        /// Where the display parks its unused cells.
        /// </summary>
        public Transform _container;

        /// <summary>
        /// The durability bar of the cell.
        /// </summary>
        public Component Durability => _label;

        public void Set(int index, IStorage storage)
        {
            _index = index;
            _storage = storage;
            Cell = storage[index];
            Set(Cell);
        }

        /// <summary>
        /// Reuses the index and storage from an earlier Set or Listen, so one of those must come
        /// first.
        /// </summary>
        public void Listen(Action<int, IStorage> onClick, Action<int, IStorage> onDrag, UIDragItem dragItem) =>
            Listen(_index, onClick, onDrag, dragItem, _storage);

        public void SetVisible(bool visible) => gameObject.SetActive(visible);


        public void Listen(int index, Action<int, IStorage> onClick, Action<int, IStorage> onDrag,
            UIDragItem dragItem,
            IStorage storage)
        {
            _index = index;
            _onClick = onClick;
            _onDrag = onDrag;
            _dragItem = dragItem;
            _storage = storage;
            // The slot is checked now, so a cell listened to while empty or blocked stays inert
            // until it is listened to again.
            BeginDrag(index);
        }

        public void Unlisten()
        {
        }

        public void ListenEndDrag(Action onBeginDrag, Action<GameObject> onEndDrag)
        {
            _onBeginDrag = onBeginDrag;
            _onEndDrag = onEndDrag;
        }
        
        public void UnlistenEndDrag()
        {
            _onBeginDrag = null;
            _onEndDrag = null;
        }

        protected virtual void Active()
        {
        }
        
       
        /// <summary>
        /// Arms the cell: a null slot, a blocked index in its container or a slot that is not full
        /// leaves _active false; otherwise it caches the slot's item for later use.
        /// </summary>
        private void BeginDrag(int index)
        {
            var start = _storage[index];
            if (start == null || start.container.IsBlocked(index))
            {
                _active = false;
                return;
            }

            if (!start.IsFull())
            {
                _active = false;
                return;
            }
            

            _item = start.Item;
            _active = true;
        }


        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (!_active)
            {
                return;
            }

            _onClick?.Invoke(_index, _storage);
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (!_active)
            {
                return;
            }
            
            var go = _dragItem.On(this, eventData, _storage);
            // The dragged image borrows this cell's icon.
            go.sprite = _icon.sprite;

            // A dragged backpack that still holds items has every Text under _label blanked while
            // it is carried.
            if (IsItemBackpackWithItems())
            {
                foreach (var text in _label.GetComponentsInChildren<Text>())
                {
                    text.text = String.Empty;
                }
            }
            
            _onBeginDrag?.Invoke();
        }

        private bool IsItemBackpackWithItems()
        {
            if (Item == null || _playerBackpacksManager.GetBackpack(Item.Uid) == null)
            {
                return false;
            }
            
            return _playerBackpacksManager.GetQuantityItemsInBackpack(Item.Uid) > 0;

        }

        public void OnDrag(PointerEventData eventData)
        {
            _dragItem.Go.position = eventData.position;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Any release disarms the cell; a new Listen or InitDragDrop is needed before it
            // reacts to clicks or drags again.
            _active = false;
        }

        public void EndDrag()
        {
            // Builds a pointer event at the cell's own position with a default raycast, so the
            // target passed on is null and no other cell's drag callback fires.
            var result = GetPointerEventData();
            OnEndDrag(result);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            _dragItem.Off();
            var target = eventData.pointerCurrentRaycast.gameObject;
            _onEndDrag?.Invoke(target);
            // Dropped on another cell: that cell's drag handler hears it (the drag item holds what was dragged).
            var cell = target != null ? target.GetComponentInParent<AbstractDragCell>() : null;
            // Skipping itself keeps a drop back onto the source from firing its own drag callback.
            if (cell != null && cell != this)
                cell._onDrag?.Invoke(cell._index, cell._storage);
        }

        public void Select()
        {
            var result = _select.color;
            // Raises a faint highlight to full: alpha 0.3 becomes 1, while 0.8 is kept.
            result.a = result.a < 0.5f ? 1f : result.a;
            _select.color = result;
        }

        public void Deselect()
        {
            var result = _select.color;
            // Only alpha changes, so the highlight colour is kept for the next Select.
            result.a = 0;
            _select.color = result;
        }

        public virtual void Clear()
        {
        }

        private PointerEventData GetPointerEventData() => new PointerEventData(EventSystem.current) { position = transform.position };

        /// <summary>
        /// Listens to a cell whose click and drag already know their cell: it takes them at once.
        /// </summary>
        protected void Listen(Action onClick, Action onDrag, UIDragItem dragItem)
        {
            // The wrappers drop the index and storage, and the cell is armed without BeginDrag's
            // slot checks.
            _onClick = (index, storage) => onClick();
            _onDrag = (index, storage) => onDrag();
            _dragItem = dragItem;
            _active = true;
        }

        /// <summary>
        /// Lets the cell be dragged or not (with the drag item of the station it sits in).
        /// </summary>
        public void InitDragDrop(bool enabled) => _active = enabled;

        public void InitDragDrop(bool enabled, UIDragItem dragItem, Survival.Models.StationType station)
        {
            // Replaces the shared drag item and sets the arming flag directly, without checking
            // the slot.
            _dragItem = dragItem;
            _active = enabled;
        }

        /// <summary>
        /// The cell's icon image.
        /// </summary>
        public Image Image => _icon;

        public Containers.Models.Cell Model => Cell;
    }
}
