namespace Survival.Player3d
{
	/// <summary>
	/// The body parts a thing is worn on, and the icons of a free hand and of a bucket in use.
	/// </summary>
	public static class IconUids
	{
		public const string BELT = "belt";
		public const string BOOTS = "boots";
		public const string GLOVES = "gloves";
		public const string HAT = "hat";
		public const string HOOD = "hood";
		public const string PANTS = "pants";
		public const string SHIRT = "shirt";
		public const string FREE_HAND = "free_hand";
		public const string BUCKET_USE = "bucket_use";
	}
}
