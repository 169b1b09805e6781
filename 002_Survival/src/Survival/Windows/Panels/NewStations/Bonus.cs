/*
 * Holds a bonus name and count; Clear builds a new blank instance on every read.
 */
using Survival.Models;

namespace Survival.Windows.Panels.NewStations
{
	public partial class Bonus
	{
		public readonly string Name;
		public readonly int Count;

		public static Bonus Clear
		{
			get { return new Bonus("", 0); }
		}
	}
}
