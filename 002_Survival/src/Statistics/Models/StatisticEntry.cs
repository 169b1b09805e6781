/*
 * Holds one statistic's total, average, sample count and latest value. The + operator merges two
 * entries, so a new sample can be folded into kept figures.
 */
using UnityEngine;

namespace Statistics.Models
{
	[System.Serializable]
	public class StatisticEntry
	{
		public double Total;
		public double Average;
		public int Count;
		public double Last;

		public static StatisticEntry operator +(StatisticEntry a, StatisticEntry b)
		{
			// Average is weighted by each side's Count, e.g. 2 over 1 and 5 over 3 give (2+15)/4 =
			// 4.25. Two zero counts give 0, and Last keeps a's value when b's is 0.
			return new StatisticEntry
			{
				Total = a.Total + b.Total,
				Average = a.Count + b.Count != 0 ? (a.Average * a.Count + b.Average * b.Count) / (a.Count + b.Count) : 0,
				Count = a.Count + b.Count,
				Last = b.Last != 0 ? b.Last : a.Last
			};
		}

		public void Clear()
		{
			Total = 0;
			Average = 0;
			Count = 0;
			Last = 0;
		}

		// ReSharper disable once IdentifierTypo
		public double this[global::Quests.Enums.ValueKeyEnum value]
		{
			get { return 0; }
		}
	}
}
