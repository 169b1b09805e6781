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
    }
}
