/*
 * A UIDragItemCell subclass that supplies its own handling for pointer-down and drag-start events
 * in place of the base behaviour.
 */
using Survival.Widgets.UI.Cells_Controllers;
using UnityEngine.EventSystems;

namespace DefaultNamespace.Survival.Player3d
{
    public class UIDragPlayerCell : UIDragItemCell
    {
        public override void OnPointerDown(PointerEventData eventData)
        {
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
        }
    }
}
