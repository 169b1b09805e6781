/*
 * Serializable pair of a string key and a string value.
 */
using System;

namespace DefaultNamespace
{
    [Serializable]
    public class StringEntry
    {
        public string key;
        public string value;
    }
}
