/*
 * Kinds of global map points: island, enemy anchor or player anchor.
 */
namespace Survival.GlobalMap.Data
{
	public enum MapPointType
	{
		Island = 0,
		EnemyAnchor = 1,
		PlayerAnchor = 2
	}

}
