namespace Survival.Views.Other
{
	/// <summary>
	/// The names of the windows the bank's buttons look at.
	/// </summary>
	public static class Windows
	{
		public const string AlarmClock = "AlarmClock";
		public const string Inventory = "Inventory";
		public const string ActivityShop = "ActivityShop";
	}
}
