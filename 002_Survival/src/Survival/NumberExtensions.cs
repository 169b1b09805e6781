using System.Globalization;

namespace Survival
{
    public static class NumberExtensions
    {
        /// <summary>
        /// The whole number with its thousands grouped: 1234567 reads "1,234,567".
        /// </summary>
        public static string ToStringWithThousandSeparator(this int value)
        {
            return value.ToString("N0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The number short: below a thousand as it is, then in thousands with one decimal and a
        /// K (1500 reads "1.5K").
        /// </summary>
        public static string ToTextK(this int value)
        {
            return value < 1000 ? value.ToString(CultureInfo.InvariantCulture)
                : (value / 1000f).ToString("0.#", CultureInfo.InvariantCulture) + "K";
        }
    }
}
