namespace DefaultNamespace
{
    /// <summary>
    /// Small text helpers shared by the views.
    /// </summary>
    public static class General
    {
        /// <summary>
        /// Picks the word form for a count by the Russian plural rules: one for 1, 21, 31...,
        /// few for 2-4, 22-24..., many for the rest (5-20, 25-30...).
        /// </summary>
        public static string PluralFormDays(int amount, string one, string few, string many)
        {
            var n = System.Math.Abs(amount) % 100;
            if (n >= 11 && n <= 19)
                return many;
            n %= 10;
            if (n == 1)
                return one;
            return n >= 2 && n <= 4 ? few : many;
        }
    }
}
