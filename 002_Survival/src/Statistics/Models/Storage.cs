using System.Collections.Generic;

namespace Statistics.Models
{
	/// <summary>
	/// Statistic values by key, as StatisticsManager keeps its local values and its local and global
	/// entries.
	/// </summary>
	public class Storage<T>
	{
		private readonly SerializableDictionary<T> _values = new SerializableDictionary<T>();

		public bool Has(string key)
		{
			return _values.ContainsKey(key);
		}

		/// <summary>
		/// A key never set gives the type's default value.
		/// </summary>
		public T Get(string key)
		{
			return _values.TryGetValue(key, out var value) ? value : default(T);
		}

		public void Set(string key, T value)
		{
			_values[key] = value;
		}

		public void Clear(string key)
		{
			_values.Remove(key);
		}

		public void Clear()
		{
			_values.Clear();
		}

		public IEnumerable<string> Keys => _values.Keys;
	}
}
