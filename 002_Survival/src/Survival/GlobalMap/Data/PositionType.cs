namespace Survival.GlobalMap.Data
{
	/// <summary>
	/// EnemyAnchor is 3 here but 1 in MapPointType, so do not cast between the two enums.
	/// </summary>
	public enum PositionType
	{
		Anchor = 0,
		Island = 1,
		InMove = 2,
		EnemyAnchor = 3,
		Raft = 4,
		/// <summary>An enemy at its place by the raft.</summary>
		POSITION = 5
	}

}
