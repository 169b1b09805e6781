namespace Survival.MapEvents
{
    public static class SeedExtensions
    {
        /// <summary>
        /// A generator seeded with the value, so one seed always gives the same rolls.
        /// </summary>
        public static System.Random ToRandom(this int seed)
        {
            return new System.Random(seed);
        }
    }
}
