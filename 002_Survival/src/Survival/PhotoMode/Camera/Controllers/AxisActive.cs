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
    }
}
