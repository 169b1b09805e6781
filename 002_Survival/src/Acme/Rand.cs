namespace Acme
{
    /// <summary>
    /// Random numbers for the interface.
    /// </summary>
    public static class Rand
    {
        /// <summary>
        /// A whole number from min up to, but not including, max.
        /// </summary>
        public static int GetValue(int min, int max)
        {
            return UnityEngine.Random.Range(min, max);
        }

        /// <summary>How many of a thing one pull or pickup gives.</summary>
        public static int Amount => 1;
    }
}
