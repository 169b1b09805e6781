using System;

namespace Survival.Models
{
	/// <summary>
	/// Key/value pair in array form, since Unity serialization cannot store a Dictionary.
	/// </summary>
	[Serializable]
	public class LongEntry
	{
		public string Key;
		public long Value;

		public long GetValue() => Value;

		public LongEntry()
		{
		}

		public LongEntry(long value)
		{
			Value = value;
		}

		/// <summary>
		/// A station cell's entry: when its production started and how long it takes (ms).
		/// </summary>
		public long current;
		public long max;

		/// <summary>
		/// A level's entry: the key of the entry of what that level gives (Level2 at level 2).
		/// </summary>
		public string LevelPosition => Key + Value;

		public string Uid => Key;

		/// <summary>
		/// A stack's entry: what it holds (a thing's or a recipe's uid), how many, and its duration (ms).
		/// </summary>
		public string Item;
		public int Count;
		public LongEntry Field;

		public void Set(long value) => Value = value;

		/// <summary>
		/// A timed cell's entry: its key and when it is due (ticks), or how long it takes.
		/// </summary>
		public LongEntry(string key, long value)
		{
			Key = key;
			Value = value;
		}

		public long Timestamp { get => Value; set => Value = value; }
	}
}
