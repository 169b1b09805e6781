using UnityEngine;

namespace UI
{
    /// <summary>
    /// Pauses the game's time (its time scale).
    /// </summary>
    public static class TimeScaleController
    {
        public static bool IsPaused => Time.timeScale == 0f;

        public static void UwPause() => Time.timeScale = 0f;
    }
}
