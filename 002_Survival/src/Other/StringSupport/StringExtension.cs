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
    }
}
