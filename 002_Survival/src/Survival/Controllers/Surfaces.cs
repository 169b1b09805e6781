/*
 * Surface kinds with explicit integer values; Undefined is zero and so the default.
 */
namespace Survival.Controllers
{
	public enum Surfaces
	{
		Undefined = 0,
		Raft = 1,
		Sand = 2,
		Stone = 3,
		Wood = 4,
		Ladder = 5,
		Water = 6,
		Relief = 7,
		Solid = 8,
		RUxBLOCKUxDIRT1 = 9
	}

}
