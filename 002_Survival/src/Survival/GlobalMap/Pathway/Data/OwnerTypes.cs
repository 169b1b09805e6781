namespace Survival.GlobalMap.Pathway.Data
{
	/// <summary>
	/// The kinds of travellers a path may belong to; the player is the one this game has.
	/// </summary>
	public enum OwnerTypes
	{
		Player,
		Tanyusha,
		Outdoorsman
	}
}
