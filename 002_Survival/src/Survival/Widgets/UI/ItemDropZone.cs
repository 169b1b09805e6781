/*
 * Receives drag events on a UI zone and holds a drop callback; the drag handlers log, and the
 * begin handler also sets _isDrag.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Zenject;

namespace Survival.Widgets.UI
{

    public class ItemDropZone : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        private const string CELL_NAME = "Inventory_Cell(Clone)";
        private const string DROP_ZONE_NAME = "ItemDropZone";

        public System.Action OnDrop;

        private bool _isDrag;

        public void Listen(Action onDrop)
        {
            // Handlers are added with +=, so calling Listen or Init twice registers both, and
            // Unlisten removes all of them at once.
            OnDrop += onDrop;
        }
        
        public void Unlisten()
        {
            OnDrop = null;
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            Debug.Log($"fff end drag-drop: {OnDrop}");
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            Debug.Log($"fff begin drag-drop: {OnDrop}");

            _isDrag = true;
        }

        public void OnDrag(PointerEventData eventData)
        {
            Debug.Log($"fff on drag-drop: {OnDrop}");
        }

        public void Init(Action onDrop) => Listen(onDrop);
    }
}
