using UnityEngine;

namespace Survival.MapEvents
{
	/// <summary>
	/// Runtime state of a map event; unlike EventJson it carries Required and a price.
	/// </summary>
	public class EventData
	{
		public string Uid;
		public bool IsStart;
		/// <summary>
		/// long, so it can hold a timestamp-sized value without overflow.
		/// </summary>
		public long EndTime;
		public int[] Required;
		public string[] Rewards;
		public int DublonPrice;

		/// <summary>
		/// Seconds left until the event ends.
		/// </summary>
		public long Timer => EndTime - System.DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}
}
