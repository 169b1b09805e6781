namespace Survival.Widgets.UI.Controll
{
  using UnityEngine;
  using UnityEngine.EventSystems;
  using UnityEngine.UI;

  /// <summary>
  /// Declares IPointerClickHandler but defines no members in this body.
  /// </summary>
  public class UIGameWorldRaycast : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
  {
  }
}
