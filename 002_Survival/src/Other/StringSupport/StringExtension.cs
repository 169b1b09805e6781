using System.Linq;
using System.Text;

namespace Other.StringSupport
{
    public static class StringExtension
    {
        /// <summary>
        /// Removes only the plain space character; tabs and other whitespace are kept.
        /// </summary>
        public static string RemoveSpace(this string value)
        {
            var result = new StringBuilder();

            foreach (var ch in value)
                if (ch != ' ')
                    result.Append(ch);

            return result.ToString();
        }

        /// <summary>
        /// The object of the JSON text.
        /// </summary>
        public static T FromJson<T>(this string json) => UnityEngine.JsonUtility.FromJson<T>(json);

        /// <summary>
        /// A thing's name as shown: its uid's parts (split at '_') capitalised and joined by spaces.
        /// </summary>
        public static string FormatName(string name) =>
            string.Join(" ", (name ?? string.Empty).Split('_', System.StringSplitOptions.RemoveEmptyEntries)
                .Select(part => char.ToUpper(part[0]) + part.Substring(1)));
    }
}
