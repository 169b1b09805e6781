using UnityEngine;

namespace Survival.GlobalMap.Pathway.Data
{
    /// <summary>
    /// Who is travelling a path: the player alone, the player on the raft, or a fast trip that takes no time.
    /// </summary>
    public enum PathOwner
	{
		Player,
		PlayerRaft,
		Fast
	}

	/// <summary>
	/// Who travels: every owner of this game is the player, on foot, on the raft or fast, and each has one
	/// route at a time, so the route back is kept under the same owner.
	/// </summary>
	public static class PathOwnerMembers
	{
		extension(PathOwner owner)
		{
			public OwnerTypes Type => OwnerTypes.Player;
			public int ID => (int)owner;
			public PathOwner GetOppositeFor() => owner;
		}
	}
}
