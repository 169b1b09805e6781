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

        private Action<int, IStorage> _onClick;
        private Action<int, IStorage> _onDrag;
        private UIDragItem _dragItem;
        private int _index;
        private IStorage _storage;

        private Action _onBeginDrag;
        private Action<GameObject> _onEndDrag;

        protected bool _active;

        protected Item _item;
        public Item Item => _item;     
        
        public abstract void ShowBlocked(bool blocked);
        
        [Inject] private HintStatusManager _hintStatusManager;
        [Inject] private PlayerBackpacksManager _playerBackpacksManager;

        public virtual void Set(Containers.Models.Cell cell)
        {
        }


        public void Listen(int index, Action<int, IStorage> onClick, Action<int, IStorage> onDrag,
            UIDragItem dragItem,
            IStorage storage)
        {
            _index = index;
            _onClick = onClick;
            _onDrag = onDrag;
            _dragItem = dragItem;
            _storage = storage;
            // Decides once, when listening begins, whether this cell accepts clicks and drags.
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
        
       
        private void BeginDrag(int index)
        {
            var start = _storage.Cell(index);
            // A missing cell or a blocked slot makes the cell inert.
            if (!start || start.container.IsBlocked(index))
            {
                _active = false;
                return;
            }

            if (!start.Any)
            {
                _active = false;
                return;
            }
            

            // _item is set only here, so an inactive cell keeps whatever item it had before.
            _item = start.item;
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
            
            var go = _dragItem.On(this, eventData, _storage.Source);
            go.sprite = _icon.sprite;

            // While a backpack that holds items is dragged, its labels are blanked. Nothing here
            // restores them.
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
            // A null item, or one with an empty inventory, is never treated as a backpack with
            // contents.
            if (Item == null || Item.inventory.Length == 0)
            {
                return false;
            }
            
            var backpackData = _playerBackpacksManager.GetPointer(Item);
            return backpackData != null && backpackData.storage.Query.Count(x => x.Any) > 0;

        }

        public void OnDrag(PointerEventData eventData)
        {
            _dragItem.Go.position = eventData.position;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            // Any pointer release turns the cell inactive. It only becomes active again on the
            // next Listen.
            _active = false;
        }

        public void EndDrag()
        {
            // Ends a drag from code, using a pointer event built by the class rather than one from
            // input.
            var result = GetPointerEventData();
            OnEndDrag(result);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            // Hides the drag visual before the end callback is told which object is under the
            // pointer.
            _dragItem.Off();
            _onEndDrag?.Invoke(eventData.pointerCurrentRaycast.gameObject);
        }

        public void Select()
        {
            var result = _select.color;
            // Alpha below 0.5 jumps to fully opaque; a higher alpha is kept as it is.
            result.a = result.a < 0.5f ? 1f : result.a;
            _select.color = result;
        }

        public void Deselect()
        {
            var result = _select.color;
            result.a = 0;
            _select.color = result;
        }

        public virtual void Clear()
        {
        }
    }
}
