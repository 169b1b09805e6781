namespace Survival.GlobalMap.Data
{
	/// <summary>
	/// The values are explicit, so reordering the names does not change stored data.
	/// </summary>
	public enum PlacementType
	{
		Bottom = 0,
		Center = 1,
		Up = 2,
		/// <summary>The whole anchor rather than one of its points.</summary>
		All = 3
	}

}
