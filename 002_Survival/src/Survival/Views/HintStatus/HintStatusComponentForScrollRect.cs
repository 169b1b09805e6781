/*
 * A hint component that also implements Unity's drag handler interfaces, so the EventSystem sends
 * drag events on this object to it. OnBeginDrag passes its event on to OnBeginDragParent.
 */
using UnityEngine.EventSystems;

namespace Survival.Views.HintStatus
{
  public class HintStatusComponentForScrollRect : HintStatusComponent, IBeginDragHandler, IInitializePotentialDragHandler, IDragHandler, IEndDragHandler
  {
    public void OnInitializePotentialDrag(PointerEventData eventData)
    {
      
    }


    public void OnBeginDrag(PointerEventData eventData)
    {
      OnBeginDragParent(eventData);
    }

    public void OnBeginDragParent(PointerEventData eventData){}

    public void OnDrag(PointerEventData eventData)
    {

    }

    public void OnEndDrag( PointerEventData eventData )
    {

    }
  }
}
