using System;

namespace DefaultNamespace
{
    /// <summary>Whole-number maths for volumes and counters.</summary>
    public static class IntMath
    {
        /// <summary>Rounds to the nearest whole number, halves to even (as Mathf.RoundToInt).</summary>
        public static int RoundToInt(float value) => (int)Math.Round(value);
    }
}
