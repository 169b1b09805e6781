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
    }
}
