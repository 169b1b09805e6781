/*
 * Contract for firing at a given range, with a separate PreShoot call taking the same range.
 */
using Il2CppDummyDll;

namespace Survival.Activities {
	// Namespace: Survival.Activities
	[Token(Token = "0x2000852")]
	public interface IShooter
	{
		// Methods
		[Token(Token = "0x600306D")]
		void Shoot(float range);

		[Token(Token = "0x600306E")]
		void PreShoot(float range);

	}
}
