using System.Globalization;

namespace DefaultNamespace
{
    /// <summary>
    /// Short forms of large amounts for price and quantity labels: 1500 reads "1.5K", 2000000 reads "2M".
    /// </summary>
    public static class UnitConvertExtensions
    {
        public static string EasyUnitConvert(this int value)
        {
            return EasyUnitConvert((long)value);
        }

        /// <summary>
        /// A text that is not a whole number (a store price such as "$0.99") is left as it is.
        /// </summary>
        public static string EasyUnitConvert(this string value)
        {
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number)
                ? EasyUnitConvert(number)
                : value;
        }

        private static string EasyUnitConvert(long value)
        {
            if (value >= 1000000 || value <= -1000000)
                return (value / 1000000d).ToString("0.#", CultureInfo.InvariantCulture) + "M";
            if (value >= 1000 || value <= -1000)
                return (value / 1000d).ToString("0.#", CultureInfo.InvariantCulture) + "K";
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
