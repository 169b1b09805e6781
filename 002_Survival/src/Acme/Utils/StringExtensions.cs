namespace Acme.Utils
{
    public static class StringExtensions
    {
        /// <summary>
        /// The text read as a whole number; 0 when it is not one.
        /// </summary>
        public static int ToInt(this string value) => int.TryParse(value, out var number) ? number : 0;
    }
}
