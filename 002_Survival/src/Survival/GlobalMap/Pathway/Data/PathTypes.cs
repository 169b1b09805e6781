namespace Survival.GlobalMap.Pathway.Data
{
	/// <summary>
	/// The kinds of journeys: a unit's own (the player's) and a recruit's.
	/// </summary>
	public enum PathTypes
	{
		Unit,
		Recruit
	}
}
