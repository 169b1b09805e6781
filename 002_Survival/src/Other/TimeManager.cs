/*
 * Static state for a window's open time and an int array, shared by every caller.
 */
using System;

namespace Other
{
	public class TimeManager
	{
		private static readonly int[] Time;

		private static DateTime _openTime;

		public static void OpenWindow()
		{
		}

		public static string CloseWindow()
		{
			return null;
		}

		public static string RoundTime(double second)
		{
			return null;
		}
	}
}
