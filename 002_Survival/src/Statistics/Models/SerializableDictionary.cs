/*
 * Declares a string-keyed dictionary that Unity can serialize, with serialized key and value lists
 * and the two serialization callbacks.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Statistics.Models
{
// ReSharper disable once CheckNamespace
	public class SerializableDictionary<T> : Dictionary<string, T>, ISerializationCallbackReceiver
	{
		[SerializeField] private List<string> _keys = new List<string>();
		[SerializeField] private List<T> _values = new List<T>();

		public void OnBeforeSerialize()
		{
		}

		public void OnAfterDeserialize()
		{
		}
	}
}
