namespace Survival
{
    /// <summary>
    /// The development settings: whether the splash starts its update check (off unless set).
    /// </summary>
    public static class DevelopmentData
    {
        public static bool Start;

        public static bool GetStart() => Start;
    }
}
