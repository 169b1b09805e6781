/*
 * Holds a serializable integer range with an inclusive random pick and a copy method.
 */
using System;

namespace Survival.Helpers
{
    [Serializable]
    public class Range
    {
        public int Min;
        public int Max;

        /// <summary>
        /// UnityEngine.Random.Range excludes its int maximum, so Max + 1 makes Max reachable: Min 2
        /// and Max 5 give a value from 2 to 5.
        /// </summary>
        public int Random() => UnityEngine.Random.Range(Min, Max + 1);

        /// <summary>
        /// MemberwiseClone copies both int fields, so changing the clone leaves the original
        /// untouched.
        /// </summary>
        public Range Clone() => (Range) MemberwiseClone();
    }
}
