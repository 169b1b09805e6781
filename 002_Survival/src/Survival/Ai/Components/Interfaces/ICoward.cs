/*
 * Contract for a component switched on or off with an animation; mover and model may be omitted
 * under [Optional] and then arrive as defaults.
 */
using Il2CppDummyDll;
using Survival.Ai.Enemy.Models;
using System.Runtime.InteropServices;

namespace Survival.Ai.Components.Interfaces {
	// Namespace: Survival.Ai.Components.Interfaces
	[Token(Token = "0x2000790")]
	public interface ICoward
	{
		// Methods
		[Token(Token = "0x6002B2E")]
		void Enable(bool enable, IMortalAnimation animation, [Optional] IMover mover, [Optional] EnemyBlock model);

		[Token(Token = "0x6002B2F")]
		void Fear();

	}
}
