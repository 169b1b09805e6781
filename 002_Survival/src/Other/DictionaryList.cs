/*
 * Maps each key to a list of values, creating the list on the first Add and dropping the key when
 * Remove empties it, so ContainsKey is true only for keys that hold at least one value.
 */
using System.Collections.Generic;

namespace Other
{
    public class DictionaryList<T, U>
    {
        private Dictionary<T, List<U>> _dictionary = new Dictionary<T, List<U>>();

        public List<U> this[T key]
        {
            get
            {
                // A missing key leaves value at its default, so the getter returns null instead of
                // throwing.
                _dictionary.TryGetValue(key, out var value);

                return value;
            }
            set
            {
                // Assigning appends to an existing list instead of replacing it; for a new key the
                // caller's own list object is stored, so later changes to that list show here.
                bool containsKey = _dictionary.TryGetValue(key, out var values);

                if (containsKey)
                {
                    values.AddRange(value);
                    _dictionary[key] = values;
                }
                else
                {
                    _dictionary.Add(key, value);
                }
            }
        }

        public Dictionary<T, List<U>>.KeyCollection Key => _dictionary.Keys;
        public Dictionary<T, List<U>>.ValueCollection Values => _dictionary.Values;

        public void Add(T key, U value)
        {
            bool containsKey = _dictionary.TryGetValue(key, out var values);

            if (containsKey)
            {
                values.Add(value);
                _dictionary[key] = values;
            }
            else
            {
                _dictionary.Add(key, new List<U>() { value });
            }
        }

        public void Remove(T key, U value)
        {
            // A key that was never added leaves values null and the next line throws; List.Remove
            // drops only the first equal item.
            _dictionary.TryGetValue(key, out var values);
            values.Remove(value);

            if (values.Count != 0)
            {
                _dictionary[key] = values;
            }
            else
            {
                _dictionary.Remove(key);
            }
        }

        public Dictionary<T, List<U>>.Enumerator GetEnumerator()
        {
            return _dictionary.GetEnumerator();
        }

        public bool ContainsKey(T key)
        {
            return _dictionary.ContainsKey(key);
        }
    }
}
