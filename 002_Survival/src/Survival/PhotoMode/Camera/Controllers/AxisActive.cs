using Acme.Joys;
using System;
namespace Survival.PhotoMode.Camera.Controllers
{
    public class AxisActive : Axis
    {
        private Action<float> _feedback;

        public void SetFeedback(Action<float> feedback)
        {
            _feedback = feedback;
        }

        /// <summary>
        /// Hides rather than overrides Set, so calls through an Axis reference skip the feedback.
        /// </summary>
        public new void Set(float value)
        {
            base.Set(value);

            (_feedback ?? (f => { }))(Value);
        }

        /// <summary>
        /// The touchpad that drives this axis now, if any.
        /// </summary>
        public Survival.Widgets.UI.Controll.UITouchpad Touchpad { get; set; }
    }
}
