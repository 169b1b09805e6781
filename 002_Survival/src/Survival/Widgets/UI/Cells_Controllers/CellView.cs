/*
 * Forwards pointer click, down and drag events from Unity's event system to at most one callback
 * each. The ListenX methods set those callbacks and the UnlistenX methods clear them. GetCell
 * reads the cell from an AbstractDragCell on the same object.
 */
using System;
using Survival.Windows.Panels.NewStations.Burner;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Survival.Widgets.UI.Cells_Controllers
{
    /// <summary>
    /// The pointer side of a drag cell: tells its press, down and drag listeners, and gives the cell
    /// it shows.
    /// </summary>
    public class CellView : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IDragHandler
    {
        private Action<PointerEventData> _onPress;
        private Action<PointerEventData> _onDown;
        private Action<PointerEventData> _onDrag;

        public Containers.Models.Cell GetCell() => GetComponent<AbstractDragCell>()?.Cell;

        /// <summary>
        /// Replaces any earlier press callback rather than adding to it; the down and drag setters
        /// behave the same way.
        /// </summary>
        public void ListenPress(Action<PointerEventData> onPress) => _onPress = onPress;

        public void ListenDown(Action<PointerEventData> onDown) => _onDown = onDown;

        public void ListenDrag(Action<PointerEventData> onDrag) => _onDrag = onDrag;

        public void UnlistenPress() => _onPress = null;

        public void UnlistenDown() => _onDown = null;

        public void UnlistenDrag() => _onDrag = null;

        /// <summary>
        /// With no callback set, the event is dropped silently.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) => _onPress?.Invoke(eventData);

        public void OnPointerDown(PointerEventData eventData) => _onDown?.Invoke(eventData);

        public void OnDrag(PointerEventData eventData) => _onDrag?.Invoke(eventData);
    }
}
