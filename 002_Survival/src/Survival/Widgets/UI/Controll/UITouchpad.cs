using UnityEngine;

namespace Survival.Widgets.UI.Controll
{
    /// <summary>
    /// The touch area that turns the camera.
    /// </summary>
    public class UITouchpad : MonoBehaviour
    {
    }
}
