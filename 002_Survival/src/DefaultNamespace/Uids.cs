namespace DefaultNamespace
{
	/// <summary>
	/// The uids of the shop's offers that code asks for by name.
	/// </summary>
	public static class Uids
	{
		public const string BuyBigBackpackOffer = "big_backpack_offer";
		public const string Poison = "poison";
		public const string TurretMinion = "turret_minion";
		public const string Dublon = "dublon";
		public const string FreeResource = "FreeResource";
	}
}
