// Stand-in for SimpleJSON's nodes (the game keeps JSONBinaryTag): JSONNode made from a string, number
// or bool, and JSONObject, a keyed set of nodes, written out as JSON text by ToString.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
    public abstract class JSONNode
    {
        public virtual JSONNode this[string key] { get { return null; } set { } }

        public static implicit operator JSONNode(string s) { return new JSONString(s); }
        public static implicit operator JSONNode(double n) { return new JSONNumber(n); }
        public static implicit operator JSONNode(float n) { return new JSONNumber(n); }
        public static implicit operator JSONNode(int n) { return new JSONNumber(n); }
        public static implicit operator JSONNode(long n) { return new JSONNumber(n); }
        public static implicit operator JSONNode(bool b) { return new JSONBool(b); }

        internal static string Quote(string s)
        {
            var sb = new StringBuilder("\"");
            foreach (var c in s ?? "")
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default: if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c); break;
                }
            return sb.Append('"').ToString();
        }
    }

    public class JSONString : JSONNode
    {
        readonly string _value;
        public JSONString(string value) { _value = value; }
        public override string ToString() { return Quote(_value); }
    }

    public class JSONNumber : JSONNode
    {
        readonly double _value;
        public JSONNumber(double value) { _value = value; }
        public override string ToString() { return _value.ToString("R", CultureInfo.InvariantCulture); }
    }

    public class JSONBool : JSONNode
    {
        readonly bool _value;
        public JSONBool(bool value) { _value = value; }
        public override string ToString() { return _value ? "true" : "false"; }
    }

    public class JSONObject : JSONNode
    {
        readonly List<KeyValuePair<string, JSONNode>> _items = new List<KeyValuePair<string, JSONNode>>();

        public override JSONNode this[string key]
        {
            // A key that is not present gives null in this stub, unlike SimpleJSON, whose
            // JSONObject returns a lazy-creator node that adds the key once a value is assigned to
            // it.
            get { foreach (var kv in _items) if (kv.Key == key) return kv.Value; return null; }
            set
            {
                var i = _items.FindIndex(kv => kv.Key == key);
                if (i >= 0) _items[i] = new KeyValuePair<string, JSONNode>(key, value);
                else _items.Add(new KeyValuePair<string, JSONNode>(key, value));
            }
        }

        public override string ToString()
        {
            var sb = new StringBuilder("{");
            for (var i = 0; i < _items.Count; i++)
            {
                if (i > 0) sb.Append(',');
                sb.Append(Quote(_items[i].Key)).Append(':').Append(_items[i].Value?.ToString() ?? "null");
            }
            return sb.Append('}').ToString();
        }
    }
}
