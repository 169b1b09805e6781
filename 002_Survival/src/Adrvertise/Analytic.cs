namespace Adrvertise
{
    /// <summary>
    /// The analytics events' names, by what they tell of.
    /// </summary>
    public static class Analytic
    {
        public static class Behavior
        {
            public const string PREMIUM_WINDOW = "premium_window";
        }
    }
}
