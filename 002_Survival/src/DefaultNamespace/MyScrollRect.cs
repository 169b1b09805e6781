using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace DefaultNamespace
{
    /// <summary>
    /// A ScrollRect that forwards begin-drag and end-drag events to one listener each. Each Listen
    /// call replaces the previous listener instead of adding to it.
    /// </summary>
    public class MyScrollRect : ScrollRect
    {
        private Action _endDrag;
        private Action _upDrag;
        private Action _downDrag;
        private Action _beginDrag;

        public override void OnEndDrag(PointerEventData eventData)
        {
            base.OnEndDrag(eventData);
            _endDrag?.Invoke();            
        }

        public void ListenEndDrag(Action onEndDrag) =>
            _endDrag = onEndDrag;

        public void ListenDragUp(Action onDragUp) =>
            _upDrag = onDragUp;

        public void ListenDragDown(Action onDragDown) =>
            _downDrag = onDragDown;

        public void ListenBeginDrag(Action onBegin) =>
            _beginDrag = onBegin;

        public override void OnBeginDrag(PointerEventData eventData)
        {
            base.OnBeginDrag(eventData);
            _beginDrag?.Invoke();
        }

        /// <summary>
        /// The end-drag listener as an event; a Listen call still replaces it.
        /// </summary>
        public event Action OnEndMove
        {
            add => _endDrag += value;
            remove => _endDrag -= value;
        }

        /// <summary>
        /// The axis the list scrolls along, as a vector index: 1 for vertical, 0 for horizontal.
        /// </summary>
        public int GetScrollIndex() => vertical ? 1 : 0;

        public Vector3 GetVelocity() => velocity;

        /// <summary>
        /// Stops the inertia so the list stays where it was centred.
        /// </summary>
        public void DisableScrollAnimator() => velocity = Vector2.zero;
    }
}
