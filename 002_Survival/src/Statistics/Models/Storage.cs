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

		/// <summary>
		/// Keeps the values in the data service under the key.
		/// </summary>
		public void Save(Acme.Cloud.DataService.Interfaces.IDataService data, string key)
		{
			data.Save(key, _values);
		}

		/// <summary>
		/// Takes back the values kept under the key.
		/// </summary>
		public void Load(Acme.Cloud.DataService.Interfaces.IDataService data, string key)
		{
			foreach (var pair in data.Load(key, new Dictionary<string, T>()))
				_values[pair.Key] = pair.Value;
		}
	}
}
