using System.Collections.Generic;
using System.Text;

namespace BrisaFen.Serialization
{
    /// <summary>
    /// A JSON object of named child objects, kept in the order given. ToString writes it as JSON
    /// text; an empty object gives {}.
    /// </summary>
    public class JsonObject
    {
        readonly List<KeyValuePair<string, JsonObject>> _members = new List<KeyValuePair<string, JsonObject>>();

        public JsonObject()
        {
        }

        public JsonObject(params KeyValuePair<string, JsonObject>[] members)
        {
            _members.AddRange(members);
        }

        public override string ToString()
        {
            if (_members.Count == 0)
                return "{}";

            var str = new StringBuilder();
            str.Append('{');
            for (var i = 0; i < _members.Count; i++)
            {
                if (i > 0)
                    str.Append(", ");
                str.Append('"').Append(_members[i].Key).Append("\": ");
                str.Append(_members[i].Value == null ? "null" : _members[i].Value.ToString());
            }
            str.Append('}');
            return str.ToString();
        }
    }
}
