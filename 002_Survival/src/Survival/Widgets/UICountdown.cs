using UnityEngine;

namespace Survival.Widgets
{
    /// <summary>
    /// Seconds left on a station screen's timer, run down each frame.
    /// </summary>
    public class UICountdown : MonoBehaviour
    {
        public float time;

        private void Update() => time = Mathf.Max(0f, time - Time.deltaTime);
    }
}
