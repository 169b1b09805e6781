namespace Spreadsheets.Stepables
{
    /// <summary>
    /// The time of the step the stepables are in: the frame's time, in seconds.
    /// </summary>
    public static class StepManager
    {
        public static double DeltaTime => UnityEngine.Time.deltaTime;

        /// <summary>
        /// The time the last step took.
        /// </summary>
        public static double GetLastDeltaTime() => DeltaTime;
    }
}
