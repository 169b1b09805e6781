using UnityEngine;

namespace Survival.GlobalMap.Pathway.Data
{
    /// <summary>
    /// Who is travelling a path: the player alone or the player on the raft.
    /// </summary>
    public enum PathOwner
	{
		Player,
		PlayerRaft
	}
}
