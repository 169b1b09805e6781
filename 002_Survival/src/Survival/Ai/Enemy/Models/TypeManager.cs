/*
 * Enemy kinds with explicit integer values, so each kind keeps its number when members are added
 * or reordered.
 */
namespace Survival.Ai.Enemy.Models
{
	public enum TypeManager
	{
		Crab = 0,
		Spider = 1,
		ZombieTutorial = 2,
		ZombieSwimmer = 3,
		ZombieSwimmerOnRaft = 4,
		ZombieCommando = 5,
		ZombieCommandoOnRaft = 6,
		ZombieSoldier = 7,
		ZombieWalking = 8,
		Shark = 9,
		Monster = 10,
		BirdEagle = 11,
		UNKNOWN = 12
	}

}
