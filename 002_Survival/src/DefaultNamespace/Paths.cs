namespace DefaultNamespace
{
	/// <summary>
	/// Resource paths and keys the code names directly.
	/// </summary>
	public static class Paths
	{
		public static class Daily
		{
			public static class Offers
			{
				/// <summary>
				/// The daily limited offer's loot box.
				/// </summary>
				public const string Offer = "daily_offer";
			}
		}
	}
}
