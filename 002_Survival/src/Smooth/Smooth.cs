namespace Smooth
{
    /// <summary>
    /// The small random sway of the view while the player is in the air.
    /// </summary>
    public static class Smooth
    {
        /// <summary>
        /// A pitch and a yaw offset, each within plus or minus the amplitude.
        /// </summary>
        public static (float, float) Shape(float amplitude) =>
            (UnityEngine.Random.Range(-amplitude, amplitude), UnityEngine.Random.Range(-amplitude, amplitude));
    }
}
