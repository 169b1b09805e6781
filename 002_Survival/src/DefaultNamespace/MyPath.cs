namespace DefaultNamespace
{
	/// <summary>
	/// Resources paths of the game's prefabs.
	/// </summary>
	public static class MyPath
	{
		/// <summary>
		/// The construction prefab's path: the constructions folder followed by its uid.
		/// </summary>
		public static string Construction(string uid) => "Constructions/" + uid;
	}
}
