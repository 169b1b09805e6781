using System;

namespace Statistics
{
    /// <summary>
    /// A statistic's value read as another type.
    /// </summary>
    public static class StatisticValues
    {
        /// <summary>
        /// Whether the value reads as more than one value of the type (a fraction read as a whole number).
        /// </summary>
        public static bool HasVariants<T>(this double value) => Convert.ToDouble(value.Value<T>()) != value;

        public static T Value<T>(this double value) => (T)Convert.ChangeType(value, typeof(T));
    }
}
