/*
 * Drives one slot of a lock container, shown either as an item cell filled by Set or as a
 * background placeholder made by the two-argument SetBackground. Owners wire it in steps: Listen
 * supplies the slot index, storage, drag item and click and drag callbacks; ListenEndDrag supplies
 * the begin and end drag callbacks; ListenSet supplies the callback a background cell fires when
 * its drag ends. Event system pointer and drag events are forwarded to those callbacks. The
 * Animator's Blink flag is set from outside, and its Available flag shows whether the cell has
 * enough.
 */
using System;
using Containers;
using Containers.Models;
using Survival.Widgets;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace InteractionObjects.LongUnlock
{
    public class UICellForLock : MonoBehaviour,
        IPointerDownHandler, IBeginDragHandler, IDragHandler, IPointerUpHandler, IEndDragHandler,
        IEndDrag
    {
        [SerializeField] private Image _highlight;
        [SerializeField] private Image _icon;
        [SerializeField] private Image _iconBacground;
        [SerializeField] private Text _count;
        [SerializeField] private Text _countBackground;
        [SerializeField] private Animator _animator;
        
        private Action<int, IStorage> _onClick;
        private Action<int, IStorage> _onDrag;
        private Action _onBeginDrag;
        private Action<GameObject> _onEndDrag;
        private Action _onSet;

        private UIDragItem _dragItem;
        private int _index;
        private IStorage _storage;
        /// <summary>
        /// Gates the drag events; only Set or SetBackground set it, and nothing here clears it.
        /// </summary>
        private bool _active;

        /// <summary>
        /// Once true, Set returns early, so a background cell never becomes an item cell.
        /// </summary>
        private bool _isBackground;
        private bool _isAvailable;
        private Cell _cell;

        private readonly int _animBlink = Animator.StringToHash("Blink");
        private readonly int _animAvailable= Animator.StringToHash("Available");
        private void Start()
        {
        }

        public void Listen(int index, Action<int, IStorage> onClick, Action<int, IStorage> onDrag, UIDragItem dragItem, IStorage storage)
        {
            _index = index;
            _onClick = onClick;
            _onDrag = onDrag;
            _dragItem = dragItem;
            _storage = storage;
        }

        public void ListenSet(Action onSet)
        {
            _onSet = onSet;
        }

        public void UnlistenSet()
        {
            _onSet = null;
        }

        private void SetAvailable()
        {
            // Available follows the cell's HasEnough, told whether this is a background cell.
            _animator.SetBool(_animAvailable, _cell.HasEnough(_isBackground));
        }

        public void SetBlink(bool cond)
        {
            _animator.SetBool(_animBlink, cond);
        }

        /// <summary>
        /// Clears the click and drag wiring; those callbacks are null-checked, so later events do
        /// nothing.
        /// </summary>
        public void Unlisten()
        {
            _onClick = null;
            _onDrag = null;
            _dragItem = null;
            _storage = null;
        }

        public void ListenEndDrag(Action onBeginDrag, Action<GameObject> onEndDrag)
        {
            _onBeginDrag = onBeginDrag;
            _onEndDrag = onEndDrag;
        }

        public void UnlistenEndDrag()
        {
            _onEndDrag = null;
            _onBeginDrag = null;
        }

        public void Set(Cell cell)
        {
            // Background cells keep their placeholder, and Set is ignored for them.
            if (_isBackground)
                return;

            _cell = cell;
            _active = true;
                
            var unlockCount = cell.CountNeedItemId();

            // The count text is enabled for both the use label and the held count, and the object
            // is activated so it can be re-enabled later.
            _count.enabled = true;
            _count.gameObject.SetActive(true);
            _count.text = GetCountText(cell);
            SetAvailable();
        }

        public void SetBackground(string icon, string label = "")
        {
            _isBackground = true;

            // A null or empty label hides the background count text instead of showing blank text.
            if (string.IsNullOrEmpty(label))
                _countBackground.enabled = false;
            else
                _countBackground.text = label;
            
            _iconBacground.gameObject.SetActive(true);
            _iconBacground.overrideSprite = Util.GetAtlasIcon(icon);

            // Deactivating and then reactivating the object makes Unity run its disable and enable
            // callbacks again before Active marks it draggable.
            gameObject.SetActive(false);
            gameObject.SetActive(true);
            
            Active();
        }

        private void Active()
        {
            _active = true;
            gameObject.SetActive(true);
        }

        public void Clear()
        {
            _cell = null;

            _count.text = string.Empty;
            _count.enabled = false;
        }
        
        public void ClearBackground()
        {
            _iconBacground.gameObject.SetActive(false);
            _countBackground.enabled = false;
        }

        /// <summary>
        /// Unlike the two-argument overload, this only swaps the background icon; it does not mark
        /// the cell as background or active.
        /// </summary>
        public void SetBackground(string icon)
        {
            _iconBacground.gameObject.SetActive(true);
            _iconBacground.overrideSprite = Util.GetAtlasIcon(icon);
        }

        public void Select()
        {
            _highlight.enabled = true;
        }

        public void Deselect()
        {
            _highlight.enabled = false;
        }

        private void BeginDrag(int index)
        {
            // There is nothing to drag before Set has run or after Clear.
            if (_cell == null)
                return;
            
            // The drag item follows this cell's rect and shows the item's icon; its two callbacks
            // report the end of the drag with this object and destroy the drag item.
            _dragItem.Listen(transform as RectTransform,
                () => _onEndDrag(gameObject),
                () => { Destroy(_dragItem.gameObject); },
                _cell.Thing.Icon);

            Survival.Game.Audio.CommonAudio.PlayClick();

            UnlistenEndDrag();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            _onClick?.Invoke(_index, _storage);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            // Drag events are ignored until Set or SetBackground has marked the cell active.
            if (!_active)
                return;

            // Background cells only notify the owner, while item cells start a drag with the drag
            // item.
            if (_isBackground)
                _onBeginDrag?.Invoke();
            else
                BeginDrag(_index);
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!_active)
                return;

            _onDrag?.Invoke(_index, _storage);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
        }

        public void EndDrag()
        {
            gameObject.SetActive(true);
            _dragItem = null;
            // Rebind reinitializes the Animator's state after the drag.
            if (_animator.gameObject != null)
            {
                _animator.Rebind();
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (!_active)
                return;
            // End-drag callbacks are dropped first, so a later drag needs a fresh ListenEndDrag.
            UnlistenEndDrag();

            // Only a background cell reports the drop through onSet.
            if (_isBackground)
                _onSet?.Invoke();
            
            EndDrag();
        }

        public static bool IsDone(Cell cell)
        {
            // True for an empty cell, a zero count or a cell needing no item id; any one of these
            // is enough.
            return cell.IsEmpty() || cell.Count == 0 || cell.CountNeedItemId() == 0;
        }

        private string InColor(string text, Color color)
        {
            // Each channel in 0..1 is scaled by 255, truncated and written as two hex digits; e.g.
            // r=1 gives FF, and r=0.5 gives 127.5, truncated to 127, so 7F.
            var hexColor = ((Int32)(color.r * 255)).ToString("X2") +
                           ((Int32)(color.g * 255)).ToString("X2") +
                           ((Int32)(color.b * 255)).ToString("X2");
            return $"<color=#{hexColor}>{text}</color>";
        }
        
        private string GetCountText(Cell cell)
        {
            string text;
            // A cell that still needs items shows the localized use label in green; otherwise it
            // shows its count, e.g. Count 3 gives x3.
            if (cell.CountNeedItemId() > 0)
            {
                text = InColor(Acme.Localization.Controllers.LocalizationManager.Instance.GetText("locks.unlock.use"), new Color32(0x52, 0x9d, 0x1f, 0xff));
            }
            else
            {
                text = "x" + cell.Count;
            }
            return text;
        }
    }
}
