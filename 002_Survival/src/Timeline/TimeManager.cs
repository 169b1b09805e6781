using System;

namespace Timeline
{
	/// <summary>
	/// The map's travel time unit: path times are counted in ticks, TIME_INTERVAL to a second.
	/// </summary>
	public static class TimeManager
	{
		public const long TIME_INTERVAL = TimeSpan.TicksPerSecond;
	}
}
