using UnityEngine;

namespace DefaultNamespace.Noise.Helper
{
    public partial class FillLine
    {
        private float _shown;

        /// <summary>
        /// Fills the line to the amount and remembers it.
        /// </summary>
        public void ShowFill(float amount)
        {
            _shown = amount;
            Set(amount);
        }

        /// <summary>
        /// True when the line already shows this amount.
        /// </summary>
        public bool IsShowed(float amount) => Mathf.Approximately(_shown, amount);

        /// <summary>
        /// Turns the line to the angle (a lock's opening line runs from 90 to 0).
        /// </summary>
        public void SetAngle(float angle) => transform.localEulerAngles = new Vector3(0f, 0f, angle);
    }
}
