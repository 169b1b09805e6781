using System;
using UnityEngine;

namespace DefaultNamespace
{
    /// <summary>
    /// Shows a serialized list in the inspector as key and value columns: Key names the field each
    /// element is listed by, Value the field shown beside it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class KeyValueAttribute : PropertyAttribute
    {
        public string Key { get; set; }

        public string Value { get; set; }

        public KeyValueAttribute()
        {
        }

        public KeyValueAttribute(string key, string value)
        {
            Key = key;
            Value = value;
        }
    }
}
