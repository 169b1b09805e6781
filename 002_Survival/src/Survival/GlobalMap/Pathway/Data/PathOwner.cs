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
}
