using System;
using System.Collections.Generic;
using System.Linq;

namespace Acme.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Whether the two texts are the same.
        /// </summary>
        public static bool Compare(this string text, string other) => string.Equals(text, other, StringComparison.Ordinal);

        /// <summary>
        /// A list of texts kept as one text, and back.
        /// </summary>
        public static string GetString(this List<string> list) => string.Join("\n", list);

        public static List<string> GetList(this string text) =>
            string.IsNullOrEmpty(text) ? new List<string>() : text.Split('\n').ToList();

        /// <summary>
        /// The lines joined in one text, one a line.
        /// </summary>
        public static string MergeLines(this IEnumerable<string> lines) => string.Join("\n", lines);
    }
}
