/*
 * Kinds of path; both PathViewSettingsData and PathInfo hold one of these values.
 */
using UnityEngine;

namespace Survival.GlobalMap.Pathway.Data
{
    public enum PathType
	{
		Player,
		PlayerSpeedUp,
		Raft,
		Raider,
		Normal,
		Other,
		Island,
		Enemy,
    }
}
