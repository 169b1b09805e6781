/*
 * Splits one CSV line into fields in a single pass, tracking whether it is inside quotes.
 */
using System.Collections.Generic;
using System.Text;

namespace Survival.Models
{
    public static class CsvExtensions
    {
        /// <summary>
        /// The fields of one CSV line: split on commas outside quotes; "" inside quotes is a quote.
        /// </summary>
        public static string[] ExplodeCsv(this string line)
        {
            var fields = new List<string>();
            var field = new StringBuilder();
            var quoted = false;
            for (var i = 0; i < line.Length; i++)
            {
                var c = line[i];
                // A doubled quote inside quotes adds one quote and skips the second: a,"b""c"
                // gives a and b"c. A lone quote only toggles quoting, even mid-field: x"y,z" gives
                // the one field xy,z.
                if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"')
                {
                    field.Append(c);
                    i++;
                }
                else if (c == '"')
                    quoted = !quoted;
                else if (c == ',' && !quoted)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else
                    field.Append(c);
            }
            // The last field is added after the loop, so an empty line gives one empty field and a
            // trailing comma gives an empty last field.
            fields.Add(field.ToString());
            return fields.ToArray();
        }
    }
}
