namespace Survival.Widgets.UI.Controll
{
  using UnityEngine;
  using UnityEngine.EventSystems;
  using UnityEngine.UI;

  public class UIGameWorldRaycast : MonoBehaviour, IPointerClickHandler, IEventSystemHandler
  {
    public void OnPointerClick(PointerEventData eventData)
    {
    }

    /// <summary>
    /// The middle of the screen.
    /// </summary>
    public Vector2 ScreenCenter() => new Vector2(Screen.width / 2f, Screen.height / 2f);

    /// <summary>
    /// Stops passing on the clicks on the world.
    /// </summary>
    public void OffAll() => enabled = false;
  }
}
