/*
 * Adds a constructor to Bonus that sets its Name and Count.
 */
namespace Survival.Windows.Panels.NewStations
{
	public partial class Bonus
	{
		public Bonus(string name, int count)
		{
			Name = name;
			Count = count;
		}
	}
}
