using UnityEngine;
using UnityEngine.Events;

namespace Survival.Widgets.UI.Controll
{
    /// <summary>
    /// The touch area that turns the camera.
    /// </summary>
    public class UITouchpad : MonoBehaviour
    {
        /// <summary>
        /// Fired when a drag on the touchpad starts.
        /// </summary>
        public UnityEvent onStart = new UnityEvent();

        /// <summary>
        /// Fired when the drag ends.
        /// </summary>
        public UnityEvent onStop = new UnityEvent();
    }
}
