namespace Survival.Utils
{
    /// <summary>
    /// The share (0 to 1) of the sandbox's progress a timed box has already run through (none until set).
    /// </summary>
    public static class SandboxProgressPercentage
    {
        public static float Percentage;

        public static float GetPercentage() => Percentage;
    }
}
