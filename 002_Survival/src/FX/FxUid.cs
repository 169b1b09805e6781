namespace FX
{
	/// <summary>
	/// The uids of the effects FxSpawner spawns by name.
	/// </summary>
	public static class FxUid
	{
		public const string SHOT = "shot";
		public const string SET_BAIT = "set_bait";
	}
}
