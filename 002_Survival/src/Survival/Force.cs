using UnityEngine;

namespace Survival
{
    /// <summary>
    /// Forces the frame time: while set, every frame advances by the same delta time.
    /// </summary>
    public static class Force
    {
        public static void DeltaTime(float deltaTime)
        {
            Time.captureDeltaTime = deltaTime;
        }

        public static void ResetDeltaTime()
        {
            Time.captureDeltaTime = 0f;
        }
    }
}
